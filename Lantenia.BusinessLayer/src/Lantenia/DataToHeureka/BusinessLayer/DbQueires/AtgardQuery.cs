/*
 * Turns planned-treatment rows read through an XPO session into TreatmentProposal objects and adds
 * them to stands already held by the injected HeurekaStandRegisterManager. RunQuery joins the
 * treatment rows with their group rows on the treatment code and builds a stand key for each row.
 * It then looks the stand up under that key with the current or previous year appended, and maps
 * the register code through the static table. Finally it derives a year from ATGAR or PRIORITET
 * and attaches an optional removal percentage. The manager's StandRecords must be filled before
 * RunQuery is called, because a row whose stand is not found there is skipped. Nothing is
 * returned; the only effect is on those shared stand objects.
 */
using System.Collections.Generic;
using System.Linq;

using DevExpress.Xpo;

using GarsaLio.SkogData;

namespace Lantenia.DataToHeureka.BusinessLayer.DbQueires
{
    /// <summary>
    /// Reads planned treatments from the register and attaches them, as TreatmentProposal objects,
    /// to stands already loaded in the stand register manager.
    /// </summary>
    public class AtgardQuery
    {
        /// <summary>
        /// Shared state: RunQuery only looks up StandRecords here and appends to the Treatments
        /// list of each stand it finds, so the stands must be loaded into this manager before
        /// RunQuery runs.
        /// </summary>
        private readonly HeurekaStandRegisterManager standRegisterManager;
        /// <summary>
        /// Session the two LINQ queries in RunQuery run against; this class only reads pcskATG and
        /// pcskATGARDSK rows through it.
        /// </summary>
        private readonly Session session;

        /// <summary>
        /// Both references are stored as given, with no null checks, so a missing argument shows up
        /// only once RunQuery uses it.
        /// </summary>
        public AtgardQuery(HeurekaStandRegisterManager standRegisterManager, Session session)
        {
            this.standRegisterManager = standRegisterManager;
            this.session = session;
        }

        /// <summary>
        /// Maps the register's treatment codes (ATGARD) to Heureka treatment codes.
        /// </summary>
        private static IDictionary<int, int> _atgardDictionary = new Dictionary<int, int>
                                                                     {
                                                                         {
                                                                             03, 00
                                                                         },
                                                                         {
                                                                             04, 04
                                                                         },
                                                                         {
                                                                             05, 04
                                                                         },
                                                                         {
                                                                             06, 04
                                                                         },
                                                                         {
                                                                             07, 04
                                                                         },
                                                                         {
                                                                             08, 256
                                                                         },
                                                                         {
                                                                             09, 04
                                                                         },
                                                                         {
                                                                             10, 256
                                                                         },
                                                                         {
                                                                             11, 04
                                                                         },
                                                                         {
                                                                             13, 08
                                                                         },
                                                                         {
                                                                             14, 08
                                                                         },
                                                                         {
                                                                             15, 016384
                                                                         },
                                                                         {
                                                                             16, 016384
                                                                         },
                                                                         {
                                                                             17, 032768
                                                                         },
                                                                         {
                                                                             18, 256
                                                                         },
                                                                         {
                                                                             20, 256
                                                                         },
                                                                         {
                                                                             21, 08
                                                                         },
                                                                         {
                                                                             22, 04
                                                                         },
                                                                         {
                                                                             23, 016384
                                                                         },
                                                                         {
                                                                             27, 0512
                                                                         },
                                                                         {
                                                                             28, 016
                                                                         },
                                                                         {
                                                                             29, 016
                                                                         },
                                                                         {
                                                                             30, 016
                                                                         },
                                                                         {
                                                                             31, 016
                                                                         },
                                                                         {
                                                                             32, 0128
                                                                         },
                                                                         {
                                                                             33, 8192
                                                                         },
                                                                         {
                                                                             34, 01
                                                                         },
                                                                         {
                                                                             35, 01
                                                                         },
                                                                         {
                                                                             38, 02
                                                                         },
                                                                         {
                                                                             39, 016
                                                                         },
                                                                         {
                                                                             41, 02
                                                                         },
                                                                         {
                                                                             42, 02
                                                                         },
                                                                         {
                                                                             43, 02
                                                                         },
                                                                         {
                                                                             44, 02
                                                                         },
                                                                         {
                                                                             45, 02
                                                                         },
                                                                         {
                                                                             49, 032
                                                                         },
                                                                         {
                                                                             53, 0256
                                                                         },
                                                                         {
                                                                             81, 016
                                                                         },
                                                                         {
                                                                             82, 016
                                                                         },
                                                                         {
                                                                             83, 016
                                                                         },
                                                                         {
                                                                             84, 016
                                                                         },
                                                                         {
                                                                             85, 016
                                                                         },
                                                                         {
                                                                             86, 016
                                                                         },
                                                                         {
                                                                             206, 0512
                                                                         },
                                                                         {
                                                                             207, 04
                                                                         },
                                                                         {
                                                                             208, 0256
                                                                         },
                                                                         {
                                                                             209, 0256
                                                                         },
                                                                         {
                                                                             211, 0256
                                                                         },
                                                                         {
                                                                             214, 04096
                                                                         },
                                                                         {
                                                                             215, 04096
                                                                         }
                                                                     };

        /// <summary>
        /// Declared but never read or filled in this class.
        /// </summary>
        private static IDictionary<int, int> ownerCategoryDictionary = new Dictionary<int, int>();

        /// <summary>
        /// Joins treatment rows with their treatment-group rows, then converts each to a Heureka
        /// proposal on the matching stand; rows that fail any lookup are skipped silently.
        /// </summary>
        public void RunQuery()
        {
            // Both queries are deferred LINQ queries; no rows are read until ToList at the end of
            // the join materializes the joined result into memory.
            var atgQuery = session.Query<pcskATG>();
            // Join semantics matter here: if one ATGARD code has several pcskATGARDSK rows, the
            // join yields one result row per match, and each becomes its own proposal on the same
            // stand.
            var atgardsksQuery = session.Query<pcskATGARDSK>();

            // Inner join: treatments whose ATGARD has no pcskATGARDSK row are dropped before
            // mapping.
            var result = (from atgard in atgQuery
                          join atgardsk in atgardsksQuery on atgard.ATGARD equals atgardsk.ATGARD
                          select new
                                     {
                                         // UniqueId is built from FASTID, SKIFTENR as text, AVDNR
                                         // and AVDNRDEL and carries no year; the loop appends an
                                         // underscore and a year before looking it up. For a
                                         // current year Y it tries UniqueId_Y, then
                                         // UniqueId_(Y-1).
                                         atgard.FASTID, 
                                         atgard.SKIFTENR, 
                                         atgard.AVDNR, 
                                         atgard.AVDNRDEL, 
                                         atgard.SKIKT, 
                                         atgard.ATGARD, 
                                         atgard.ATGARDTXT, 
                                         atgard.ATGNR, 
                                         atgard.ATGAR, 
                                         atgard.UTTAGPROC, 
                                         atgard.PRIORITET, 
                                         atgardsk.GRUPPERING, 
                                         UniqueId =
                          StandRecord.GetStandIdString(atgard.FASTID, atgard.SKIFTENR.ToString(), atgard.AVDNR, atgard.AVDNRDEL)
                                     }).ToList();

            // Taken from the clock at run time, so the same data can match different stand keys
            // depending on when the query runs.
            int currentYear = System.DateTime.Now.Year;

            // Rows are handled one at a time and independently. Every continue below skips only
            // the current row, so a row that fails a check produces no error and does not stop the
            // others.
            foreach (var row in result)
            {
                // Set by whichever lookup succeeds. When records exist under both years, the
                // current-year one wins and the previous-year stand gets nothing from this row.
                StandRecord stand;
                // Tries the current year's stand record first and falls back to the previous
                // year's; a stand registered under any other year is ignored.
                if (!this.standRegisterManager.StandRecords.TryGetValue(row.UniqueId + "_" + currentYear, out stand))
                {
                    // Reached only when no record exists under the current year's key; the key
                    // differs from the first lookup only in the year suffix.
                    if (!this.standRegisterManager.StandRecords.TryGetValue(row.UniqueId + "_" + (currentYear - 1), out stand))
                    {
                        // With no stand for either year, the row is dropped before its treatment
                        // code is checked at all.
                        continue;
                    }
                }

                // Hämta Heuerkas atgärdskod för den ! SÄRSKILT ! svenska atgärdskoden
                int heurekaAtgardskod;
                // Codes absent from the map, such as 01, 02, 12 or 19, produce no proposal.
                // Literals with a leading zero are ordinary decimal in C#, so 016384 is 16384 and
                // 0512 is 512.
                if (!_atgardDictionary.TryGetValue(row.ATGARD, out heurekaAtgardskod))
                {
                    // An unmapped code drops the row after its stand was found, and the stand
                    // keeps whatever treatments it already had. Several codes share one target in
                    // the table, for example 04, 05, 06, 07, 09, 11, 22 and 207 all map to 4.
                    continue;
                }

                // Every branch below either assigns year or continues, so year is always set when
                // the proposal is constructed.
                int year;
                // A value above 2000 is taken as a calendar year; anything else, including zero,
                // falls back to the priority.
                if (row.ATGAR > 2000)
                {
                    // ATGAR is used as is whatever PRIORITET holds. A value of exactly 2000 is not
                    // above the threshold and goes to the priority branch, while 2001 is kept as
                    // year 2001.
                    year = row.ATGAR;
                }
                else
                {
                    // Without an explicit year, priority 0 or any value other than 1 to 3 means
                    // the treatment is skipped.
                    if (row.PRIORITET == 0)
                    {
                        // Priority 0 is tested on its own, but it ends the same way as the final
                        // else: no proposal for this row.
                        continue;
                    }

                    // Priorities become small year numbers, not calendar years: 1 gives 2, 2 gives
                    // 3 and 3 gives 7.
                    if (row.PRIORITET == 1)
                    {
                        // Priority 1 gives year 2, for example a row with ATGAR 0 and PRIORITET 1.
                        year = 2;
                    }
                    else if (row.PRIORITET == 2)
                    {
                        year = 3;
                    }
                    else if (row.PRIORITET == 3)
                    {
                        // Priority 3 gives 7, so the priority-based year values are 2, 3 and 7,
                        // and nothing here produces 4, 5 or 6.
                        year = 7;
                    }
                    else
                    {
                        // Negative priorities and any above 3 end here, after both the stand and
                        // the code were found, so the row leaves no trace on the stand.
                        continue;
                    }
                }

                // A removal percentage is passed on only for Heureka codes 4 and 256; for every
                // other code, or when UTTAGPROC is zero or below, it stays null.
                int? partialAmount = null;
                // Only the mapped Heureka code is checked, not the register code. ATGARD 05 maps
                // to 4, so UTTAGPROC 40 gives partialAmount 40. ATGARD 53 maps through the literal
                // 0256 to 256, so it qualifies too. ATGARD 13 maps to 8, so the same 40 is dropped
                // and the proposal gets null.
                if (row.UTTAGPROC > 0 && (heurekaAtgardskod == 4 || heurekaAtgardskod == 256))
                {
                    // Cast truncates, so 32.9 percent becomes 32.
                    partialAmount = (int)row.UTTAGPROC;
                }

                // The proposal is added to the stand object held by the manager, so every later
                // reader of StandRecords sees it. Calling RunQuery a second time on the same
                // manager adds every proposal again.
                var treatmentProposal = new TreatmentProposal(year, heurekaAtgardskod, partialAmount);
                // Several rows for the same stand each add their own proposal; duplicates are not
                // merged.
                stand.Treatments.Add(treatmentProposal);
            }
        }
    }
}
