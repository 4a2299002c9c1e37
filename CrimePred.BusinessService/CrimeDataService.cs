/*
 * Gathers police-force boundaries, crime types and map markers from an injected ICrimeData
 * repository and builds the model for the crime search form. Most methods pass their arguments
 * straight to the repository and return its result. GetModelForSearch calls the repository's
 * boundary and crime-type lookups again and turns each id-to-name dictionary into dropdown items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrimePred.Repository;
using CrimePred.ViewModel;
using System.Web.Mvc;

namespace CrimePred.BusinessService
{
    public class CrimeDataService : ICrimeDataService
    {
        /// <summary>
        /// Set once in the constructor, and every method reads through it.
        /// </summary>
        private ICrimeData _repo;
        public CrimeDataService(ICrimeData repo)
        {
            _repo = repo;
        }
        public Dictionary<int,string> GetBoundaries()
        {
            return _repo.GetBoundaries();
        }
        public MarkerModel GetMarker(string fallwithin)
        {
            return _repo.GetMarker(fallwithin);
        }
        /// <summary>
        /// The crime ids and the optional date bounds are passed to the repository unchanged.
        /// </summary>
        public MarkerModel GetMarker(int Id, IEnumerable<int> crimesIds, DateTime? from, DateTime? to)
        {
            return _repo.GetMarker(Id, crimesIds, from, to);
        }
        public Dictionary<int, string> GetCrimeType()
        {
            return _repo.GetCrimeType();
        }
        public SearchCrimeViewModel GetModelForSearch()
        {
           var searchCrimeModel= new SearchCrimeViewModel();
           List<SelectListItem> crimes = new List<SelectListItem>();
           List<SelectListItem> PoliceForces = new List<SelectListItem>();
            // Each entry becomes an item with the name as Text and the key as Value, so an entry
            // of 3 and "Kent" gives Value "3".
            foreach (var item in _repo.GetBoundaries())
            {
                PoliceForces.Add(new SelectListItem
                {
                    Text = item.Value,
                    Value = item.Key.ToString()
                });
            }
            foreach (var item in _repo.GetCrimeType())
            {
                crimes.Add(new SelectListItem
                {
                    Text = item.Value,
                    Value = item.Key.ToString()
                });
            }
            searchCrimeModel.Crimes = crimes;
            searchCrimeModel.PoliceForces = PoliceForces;
            // Both dates start null, so the form opens with no date range.
            searchCrimeModel.fromDate = null;
            searchCrimeModel.toDate = null;
            return searchCrimeModel;
        }
    }
    public interface ICrimeDataService
    {
        Dictionary<int,string> GetBoundaries();
        SearchCrimeViewModel GetModelForSearch();
        Dictionary<int, string> GetCrimeType();
        MarkerModel GetMarker(string fallwithin);
        MarkerModel GetMarker(int id, IEnumerable<int> crimesIds, DateTime? from, DateTime? to);

    }
}
