/*
 * Holds the search form's area and crime-type option lists plus a date range in which either end
 * may be null.
 */
namespace CrimePred.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Web.Mvc;

    public class SearchCrimeViewModel
    {
        public List<SelectListItem> PoliceForces { get; set; }
        public List<SelectListItem> Crimes { get; set; }
        public Nullable<DateTime> fromDate { get; set; }
        public Nullable<DateTime> toDate { get; set; }
    }
}
