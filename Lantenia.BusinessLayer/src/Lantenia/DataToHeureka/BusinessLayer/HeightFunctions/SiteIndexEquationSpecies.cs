namespace Lantenia.DataToHeureka.BusinessLayer.HeightFunctions
{
    /// <summary>
    /// Species with a height-from-site-index equation. The value is the index into the
    /// coefficient lists of SiteIndexEquations, so the order must match them.
    /// </summary>
    public enum SiteIndexEquationSpecies
    {
        Pine = 0,
        Spruce = 1,
        Birch = 2
    }
}
