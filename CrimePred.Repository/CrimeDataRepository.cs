/*
 * Reads map boundaries and crime statistics through a new Entity Framework context on each call
 * and turns them into marker models for display. GetMarker loads a boundary row for its
 * coordinates and name. It then takes its statistics from either the all-time TotalCrimes table or
 * the dated TotalCrimeByMonths table, optionally filtered to the given crime type ids. GetHtmlData
 * renders that query as an HTML table string. The name-based GetMarker resolves a boundary to its
 * id and reuses the id-based overload, and calls share no state beyond the database.
 */
using CrimePred.Repository.DBContext;
using CrimePred.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace CrimePred.Repository
{
    public class CrimeDataRepository : ICrimeData
    {
        /// <summary>
        /// Maps each boundary row's OID to its Name; ToDictionary throws if two rows share an OID.
        /// </summary>
        public Dictionary<int, string> GetBoundaries()
        {
            using (CrimePredDataEntities db = new CrimePredDataEntities())
            {
                return db.dbLongLats.ToDictionary(k => k.OID, v => v.Name);
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when no boundary has this Id. The monthly table
        /// is used only when both dates are given, and its range includes both ends; with one date
        /// or none, the all-time totals are used and a lone date is ignored.
        /// </summary>
        public MarkerModel GetMarker(int Id, IEnumerable<int> crimesIds, DateTime? dfrom, DateTime? dto)
        {
            using (CrimePredDataEntities db = new CrimePredDataEntities())
            {             
                var f = db.dbLongLats.First(x => x.OID == Id);
                var m = new MarkerModel();
                m.latitude = f.Latitude;
                m.longitude = f.Longitude;
                m.name = f.Name;
                m.PK = f.OID;
           

                if (dfrom.HasValue && dto.HasValue)
                {
                    // The query is deferred and runs only when GetHtmlData enumerates it and reads
                    // each row's TypeCrime, which is why that call sits inside the using block
                    // before the context is disposed.
                    var crimesbymonth = db.TotalCrimeByMonths.Where(o => o.fkLongLat == f.OID && o.CrimeDate >= dfrom.Value && o.CrimeDate <= dto.Value);
                    // A null or empty id list leaves the query unfiltered, so every crime type is
                    // included.
                    if (crimesIds != null && crimesIds.Count() > 0)
                    {
                        crimesbymonth = crimesbymonth.Where(x => crimesIds.Contains(x.fkTypeCrime));
                    }
                    m.stat = GetHtmlData(null, crimesbymonth);
                }
                else
                {
                    var crimes = db.TotalCrimes.Where(o => o.fkLongLat == f.OID);
                    if (crimesIds != null && crimesIds.Count() > 0)
                    {
                        crimes = crimes.Where(x => crimesIds.Contains(x.fkTypeCrime));
                    }
                    // Passing the query as the first argument selects the two-column totals layout
                    // in GetHtmlData.
                    m.stat = GetHtmlData(crimes, null);
                }
                return m;
            }
        }

        /// <summary>
        /// Only one argument is meant to be non-null. If both are given, crimes takes precedence,
        /// and if both are null the result is an empty string. Type names are read through each
        /// row's TypeCrime, so the source query must still have a live context when it is
        /// enumerated.
        /// </summary>
        private string GetHtmlData(IEnumerable<TotalCrime> crimes, IEnumerable<TotalCrimeByMonth> crimesbymonth)
        {

            if (crimes != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<table class=\"tabStat\"><tr>");
                stringBuilder.Append("<td>Crime</td>");
                stringBuilder.Append("<td>Total</td>");
                stringBuilder.Append("</tr>");
                // Rows are sorted alphabetically by crime type name.
                foreach (var crime in crimes.OrderBy(t => t.TypeCrime.Name))
                {
                    stringBuilder.Append("<tr>");
                    stringBuilder.AppendFormat("<td>{0}</td>", crime.TypeCrime.Name);
                    stringBuilder.AppendFormat("<td>{0}</td>", crime.TotalCrime1);
                    stringBuilder.Append("</tr>");
                }
                stringBuilder.Append("</table>");

                return stringBuilder.ToString();
            }
            else if (crimesbymonth != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<div class=\"ccHolder\">");
                stringBuilder.Append("<table class=\"crimeContext\"><tr>");
                stringBuilder.Append("<th>Crime</th>");
                stringBuilder.Append("<th>Total</th>");
                stringBuilder.Append("</tr>");

                // Sorting before Enumerable.GroupBy puts the groups in ascending date order,
                // because groups follow the first appearance of each key. Grouping is on the exact
                // CrimeDate, so rows on two different days of one month form two separate groups.
                foreach (var crimesmonth in crimesbymonth.OrderBy(d => d.CrimeDate).GroupBy(x => x.CrimeDate))
                {
                    stringBuilder.Append("<tr class=\"groupStat\">");
                    // Writes the year, then the two-digit month; in a custom date format ':' is
                    // the culture's time separator, so the text between them depends on the
                    // current culture.
                    stringBuilder.AppendFormat("<td colspan=\"2\">{0:yyyy:MM}</td>", crimesmonth.Key);
                    stringBuilder.Append("</tr>");

                    foreach (var crime in crimesmonth)
                    {

                        stringBuilder.Append("<tr>");
                        stringBuilder.AppendFormat("<td>{0}</td>", crime.TypeCrime.Name);
                        stringBuilder.AppendFormat("<td>{0}</td>", crime.TotalCrime);
                        stringBuilder.Append("</tr>");
                    }
                }

                stringBuilder.Append("</table>");
                stringBuilder.Append("</div>");


                return stringBuilder.ToString();
            }
            return string.Empty;

        }

        /// <summary>
        /// Resolves a boundary by exact Name match, and First throws if none matches. It then calls
        /// the id overload with no filter or dates, which opens its own context and returns
        /// all-time totals for every crime type.
        /// </summary>
        public MarkerModel GetMarker(string fallwithin)
        {
            using (CrimePredDataEntities db = new CrimePredDataEntities())
            {
                var p = db.dbLongLats.First(x => x.Name == fallwithin);
                return GetMarker(p.OID, null, null, null);
            }
        }

        /// <summary>
        /// Groups the boundary's TotalCrimes rows by type name and id. Total is the number of rows
        /// in each group, and date is the time of the call.
        /// </summary>
        private IEnumerable<MarkerData> GetMarkerData(int key)
        {
            using (CrimePredDataEntities db = new CrimePredDataEntities())
            {
                var l = new List<MarkerData>();
                var qc = db.TotalCrimes.Where(x => x.fkLongLat == key);
                var grpstat = qc.GroupBy(x => new { name = x.TypeCrime.Name, id = x.fkTypeCrime });

                foreach (var item in grpstat)
                {
                    l.Add(new MarkerData()
                    {
                        crime = item.Key.name,
                        Total = item.Count(),
                        date = DateTime.Now,
                        crimeId = item.Key.id
                    });
                }

                return l;
            }
        }
        /// <summary>
        /// Maps each crime type's OID to its Name; ToDictionary throws on a repeated OID.
        /// </summary>
        public Dictionary<int, string> GetCrimeType()
        {
            using (CrimePredDataEntities db = new CrimePredDataEntities())
            {
                return db.dbTypeCrimes.ToDictionary(k => k.OID, v => v.Name);
            }
        }
    }
}
