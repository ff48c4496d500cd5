/*
 * Builds the ordered lists of linkers that the import runs for each stage: dictionary, collection,
 * planning and export. The first three stages ask the data source for the linkers registered under
 * one or more import groups. Export instead builds a fixed list of concrete linkers. The callers
 * in LinkersExtensions run each list in the order returned.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers
{
    public class LinkerBuilder
    {
        /// <summary>
        /// Only the Domain group is requested, which is the group whose linkers LinkItems runs
        /// without a progress step per linker.
        /// </summary>
        public static IList<ILinker> GetDictionaryLinkers(ImportDataSource source)
        {
            return source.GetLinkers(ImportGroup.Domain).ToList();
        }

        /// <summary>
        /// Sbor linkers cover both the common objects' group and their participants' group in a
        /// single list.
        /// </summary>
        public static List<ILinker> GetSborLinkers(ImportDataSource data)
        {
            return data.GetLinkers(ImportGroup.Commons, ImportGroup.Participants).ToList();
        }

        /// <summary>
        /// Only the Technologies group is requested. LinkData may call this again several times and
        /// link each new list.
        /// </summary>
        public static List<ILinker> GetPlanningLinkers(ImportDataSource data)
        {
            return data.GetLinkers(ImportGroup.Technologies).ToList();
        }

        /// <summary>
        /// Each call builds twelve new linkers, all bound to the SborServices group with the flag
        /// set to true. LinkItems links them in list order, so the two address linkers at the end
        /// run after all ten object linkers.
        /// </summary>
        public static List<ILinker> GetExportLinkers(ImportDataSource data)
        {
            return new List<ILinker>
                {
                    new AddressLinker(data, ImportGroup.SborServices, true),
                    new CurrentRegionLinker(data, ImportGroup.SborServices, true),
                    new PCentersLinker(data, ImportGroup.SborServices, true),
                    new GovernmentsLinker(data, ImportGroup.SborServices, true),
                    new AreasLinker(data, ImportGroup.SborServices, true),
                    new SchoolsLinker(data, ImportGroup.SborServices, true),
                    new StationsLinker(data, ImportGroup.SborServices, true),
                    new StationWorkersLinker(data, ImportGroup.SborServices, true),
                    new ExpertsLinker(data, ImportGroup.SborServices, true),
                    new ParticipantsLinker(data, ImportGroup.SborServices, true),

                    new CurrentRegionAddressLinker(data, ImportGroup.SborServices, true),
                    new SchoolAddressLinker(data, ImportGroup.SborServices, true)
                };
        }
    }
}
