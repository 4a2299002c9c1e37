namespace CrimePred.ViewModel
{
    public class MarkerModel
    {
        public int PK { get; set; }
        public string name { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        /// <summary>
        /// HTML table of the area's crime totals.
        /// </summary>
        public string stat { get; set; }
    }
}
