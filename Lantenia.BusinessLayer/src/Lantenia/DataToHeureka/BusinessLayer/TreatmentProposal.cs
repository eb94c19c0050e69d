namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Simple class to hold input to a treatment program.
    /// </summary>
    public class TreatmentProposal
    {
        private readonly int _year;
        private readonly int _trmtCode;
        private readonly int? _thinGrade;

        /// <summary>
        /// Created a new instance of TreatmentProposal.
        /// </summary>
        /// <param name="year">The year (simulation year) for the treatment.</param>
        /// <param name="trmtCode">The treatment type ID.</param>
        /// <param name="thinGrade">For the thinning treatments that need it: the thinning grade (ie how much to remove).</param>
        public TreatmentProposal(int year, int trmtCode, int? thinGrade = null)
        {
            // All three values are fixed at construction; the class exposes no setters.
            _year = year;
            _trmtCode = trmtCode;
            // Null means the treatment takes no thinning grade.
            _thinGrade = thinGrade;
        }

        public int Year
        {
            get { return _year; }
        }
        public int TrmtCode
        {
            get { return _trmtCode; }
        }

        public int? ThinGrade
        {
            get { return _thinGrade; }
        }
    }
}
