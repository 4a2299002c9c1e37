/*
 * Prints the service's areas and crime types, then the same data as search-form options, and stops
 * if no arguments are given. An area name fetches that area's marker and prints its position and
 * HTML table; two dates as well fetch it again by PK, filtered by the range and any crime type ids
 * that follow.
 */
using System;
using System.Globalization;
using System.Linq;
using CrimePred.BusinessService;
using CrimePred.Repository;

namespace CrimePred.Example
{
    /// <summary>
    /// Usage: CrimePred.Example [area name [from to [crime type id ...]]], dates as yyyy-MM-dd.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ICrimeDataService service = new CrimeDataService(new CrimeDataRepository());
            Console.WriteLine("Areas:");
            foreach (var area in service.GetBoundaries()) Console.WriteLine(area.Key + ": " + area.Value);
            Console.WriteLine("Crime types:");
            foreach (var type in service.GetCrimeType()) Console.WriteLine(type.Key + ": " + type.Value);
            var search = service.GetModelForSearch();
            Console.WriteLine("Search form areas:");
            foreach (var option in search.PoliceForces) Console.WriteLine(option.Value + " " + option.Text);
            Console.WriteLine("Search form crimes:");
            foreach (var option in search.Crimes) Console.WriteLine(option.Value + " " + option.Text);
            if (args.Length == 0) return;

            var marker = service.GetMarker(args[0]);
            Console.WriteLine("Marker: {0} ({1}, {2}) PK {3}", marker.name, marker.latitude, marker.longitude, marker.PK);
            Console.WriteLine(marker.stat);
            if (args.Length < 3) return;

            // ParseExact with the invariant culture accepts only the form 2015-01-31; any other
            // form throws FormatException.
            DateTime from = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            DateTime to = DateTime.ParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            // The arguments after the dates become crime type ids; with none, the list is empty,
            // which the service treats as every type.
            var ids = args.Skip(3).Select(int.Parse).ToList();
            Console.WriteLine(service.GetMarker(marker.PK, ids, from, to).stat);
        }
    }
}
