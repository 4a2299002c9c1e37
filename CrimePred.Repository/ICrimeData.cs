using CrimePred.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrimePred.Repository
{
    /// <summary>
    /// Map data source: area and crime type lists, and markers with HTML stats.
    /// </summary>
    public interface ICrimeData
    {            
        Dictionary<int, string> GetBoundaries();
        Dictionary<int, string> GetCrimeType();
        MarkerModel GetMarker(string fallwithin);
        /// <summary>
        /// Null or empty crimesIds means every type; both dates are needed for the monthly view.
        /// </summary>
        MarkerModel GetMarker(int Id, IEnumerable<int> crimesIds, DateTime? from, DateTime? to);
    }
}
