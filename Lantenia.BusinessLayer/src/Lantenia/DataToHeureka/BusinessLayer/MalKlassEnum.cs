namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Management class (målklass) of a stand, with the class labels that Species._malKlassOrder
    /// ranks, in the same order. StandRecord.SKSManagementClass parses its text to this enum.
    /// </summary>
    public enum MalKlassEnum
    {
        K0,
        K15,
        K25,
        K35,
        K45
    }
}
