/*
 * Carries one crime type's id, name, total count and a date as a plain record.
 */
namespace CrimePred.ViewModel
{
    using System;

    public class MarkerData
    {
        public int crimeId { get; set; }
        public string crime { get; set; }
        public int Total { get; set; }
        public DateTime date { get; set; }
    }
}
