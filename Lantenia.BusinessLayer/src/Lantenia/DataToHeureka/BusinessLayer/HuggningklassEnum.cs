namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Huggningsklass (cutting class) of a stand, in the order of stand development: K bare land,
    /// R young forest, G thinning forest, S final felling forest. CheckHuggningKlass relies on this
    /// order (K1 up to R1 or R2 is young forest).
    /// </summary>
    public enum HuggningklassEnum
    {
        K1,
        K2,
        R1,
        R2,
        G1,
        G2,
        S1,
        S2,
        S3
    }
}
