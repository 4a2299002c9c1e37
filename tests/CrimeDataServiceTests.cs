/*
 * Tests the crime data service against a PostgreSQL database that an xUnit class fixture rebuilds
 * and seeds once for the test class. The fixture drops the dbo schema, re-creates it from
 * schema.sql and inserts rows through one parameterized helper. Each test compares the service's
 * dictionaries, form options or HTML strings with values traced by hand from those rows. Every
 * Avon assertion depends on Kent's rows being left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CrimePred.BusinessService;
using CrimePred.Repository;
using Npgsql;
using Xunit;

namespace CrimePred.Tests
{
    /// <summary>
    /// Lays the schema anew in the test database and fills it with two areas, three crime types,
    /// all-time totals and monthly totals.
    /// </summary>
    public class CrimeDatabase
    {
        public CrimeDatabase()
        {
            using (var db = new NpgsqlConnection("Host=localhost;Database=crimepred_test;Username=crimepred;Password=crimepred"))
            {
                db.Open();
                // CASCADE drops every table first, so schema.sql always runs on an empty schema
                // and repeated runs don't pile up rows; schema.sql is read from the working
                // directory.
                new NpgsqlCommand("DROP SCHEMA IF EXISTS dbo CASCADE;" + File.ReadAllText("schema.sql"), db).ExecuteNonQuery();
                // The marker test shows the LongLat column order is id, longitude, latitude, name,
                // which puts Avon at latitude 51.4 and longitude -2.6.
                Insert(db, "INSERT INTO dbo.\"LongLat\" VALUES (@a, @b, @c, @d)", 1, -2.6, 51.4, "Avon", 2, 0.5, 51.2, "Kent");
                Insert(db, "INSERT INTO dbo.\"TypeCrime\" VALUES (@a, @b)", 1, "Burglary", 2, "Arson", 3, "Vehicle crime");
                // The columns read as id, total, type, area: Avon has Burglary 10, Arson 4 and
                // Vehicle crime 7, and row 4 gives Kent Burglary 99.
                Insert(db, "INSERT INTO dbo.\"TotalCrime\" VALUES (@a, @b, @c, @d)", 1, 10, 1, 1, 2, 4, 2, 1, 3, 7, 3, 1, 4, 99, 1, 2);
                // Here the order is id, month, total, area, type: Avon has January Burglary 3 and
                // Arson 1, February Burglary 5 and March Arson 2, while row 5 gives Kent January
                // Burglary 50.
                Insert(db, "INSERT INTO dbo.\"TotalCrimeByMonth\" VALUES (@a, @b, @c, @d, @e)",
                    1, new DateTime(2015, 1, 1), 3, 1, 1, 2, new DateTime(2015, 1, 1), 1, 1, 2,
                    3, new DateTime(2015, 2, 1), 5, 1, 1, 4, new DateTime(2015, 3, 1), 2, 1, 2,
                    5, new DateTime(2015, 1, 1), 50, 2, 1);
            }
        }

        private static void Insert(NpgsqlConnection db, string sql, params object[] values)
        {
            // Each '@' is one parameter, so width is the row size and values must be a multiple of
            // it. For example, 8 values over 4 placeholders make two rows, and a short tail would
            // index past the array.
            int width = sql.Count(c => c == '@');
            for (int row = 0; row < values.Length; row += width)
            {
                var command = new NpgsqlCommand(sql, db);
                for (int i = 0; i < width; i++)
                {
                    // The names a, b, c match @a, @b, @c in the SQL, so placeholders must be
                    // lettered in order from a.
                    command.Parameters.AddWithValue(((char)('a' + i)).ToString(), values[row + i]);
                }
                command.ExecuteNonQuery();
            }
        }
    }

    public class CrimeDataServiceTests : IClassFixture<CrimeDatabase>
    {
        /// <summary>
        /// Avon's three all-time rows are ordered by type name, Arson then Burglary then Vehicle
        /// crime, and Kent's 99 is absent.
        /// </summary>
        private const string AvonAllTime = "<table class=\"tabStat\"><tr><td>Crime</td><td>Total</td></tr>"
            + "<tr><td>Arson</td><td>4</td></tr><tr><td>Burglary</td><td>10</td></tr><tr><td>Vehicle crime</td><td>7</td></tr></table>";

        private readonly ICrimeDataService service = new CrimeDataService(new CrimeDataRepository());

        [Fact]
        public void GetBoundariesListsAreasByOid()
        {
            Assert.Equal(new Dictionary<int, string> { { 1, "Avon" }, { 2, "Kent" } }, service.GetBoundaries());
        }

        [Fact]
        public void GetCrimeTypeListsTypesByOid()
        {
            Assert.Equal(new Dictionary<int, string> { { 1, "Burglary" }, { 2, "Arson" }, { 3, "Vehicle crime" } }, service.GetCrimeType());
        }

        [Fact]
        public void GetModelForSearchHasAnOptionPerAreaAndTypeAndNoDates()
        {
            var model = service.GetModelForSearch();
            Assert.Equal(new[] { "1:Avon", "2:Kent" }, model.PoliceForces.Select(o => o.Value + ":" + o.Text));
            Assert.Equal(new[] { "1:Burglary", "2:Arson", "3:Vehicle crime" }, model.Crimes.Select(o => o.Value + ":" + o.Text));
            Assert.Null(model.fromDate);
            Assert.Null(model.toDate);
        }

        [Fact]
        public void GetMarkerByNameShowsAllTimeTotalsSortedByType()
        {
            var marker = service.GetMarker("Avon");
            Assert.Equal(new object[] { 1, "Avon", 51.4, -2.6 }, new object[] { marker.PK, marker.name, marker.latitude, marker.longitude });
            Assert.Equal(AvonAllTime, marker.stat);
        }

        [Fact]
        public void GetMarkerByIdGroupsByMonthWithBothBoundsInclusive()
        {
            // The range 1 January to 1 February keeps the row dated 1 February, so the upper bound
            // is inclusive, and it drops March's Arson 2.
            var marker = service.GetMarker(1, null, new DateTime(2015, 1, 1), new DateTime(2015, 2, 1));
            Assert.Equal("<div class=\"ccHolder\"><table class=\"crimeContext\"><tr><th>Crime</th><th>Total</th></tr>"
                + "<tr class=\"groupStat\"><td colspan=\"2\">2015:01</td></tr><tr><td>Burglary</td><td>3</td></tr><tr><td>Arson</td><td>1</td></tr>"
                + "<tr class=\"groupStat\"><td colspan=\"2\">2015:02</td></tr><tr><td>Burglary</td><td>5</td></tr></table></div>", marker.stat);
        }

        [Fact]
        public void CrimeIdsFilterAndAnEmptyListMeansEveryType()
        {
            // An empty id list gives the same unfiltered table as passing no filter.
            Assert.Equal(AvonAllTime, service.GetMarker(1, new int[0], null, null).stat);
            string allTime = service.GetMarker(1, new[] { 2 }, null, null).stat;
            Assert.Contains("Arson", allTime);
            Assert.DoesNotContain("Burglary", allTime);
            string monthly = service.GetMarker(1, new[] { 2 }, new DateTime(2015, 1, 1), new DateTime(2015, 12, 31)).stat;
            // With only type 2, the table keeps March's Arson 2 and drops every Burglary row.
            Assert.Contains("2015:03</td></tr><tr><td>Arson</td><td>2</td>", monthly);
            Assert.DoesNotContain("Burglary", monthly);
        }

        [Fact]
        public void OnlyOneDateShowsAllTimeTotals()
        {
            // A from date without a to date falls back to the all-time table rather than a monthly
            // one.
            Assert.Equal(AvonAllTime, service.GetMarker(1, null, new DateTime(2015, 1, 1), null).stat);
        }

        [Fact]
        public void UnknownAreaThrows()
        {
            Assert.Throws<InvalidOperationException>(() => service.GetMarker("Nowhere"));
            // No row has area 99, so the lookup by id throws just as the lookup by an unknown name
            // does.
            Assert.Throws<InvalidOperationException>(() => service.GetMarker(99, null, null, null));
        }
    }
}
