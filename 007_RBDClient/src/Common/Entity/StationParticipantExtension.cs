/*
 * Turns a flat list of station participant records into a four-level tree: an unlabelled root,
 * then exam dates, subjects within each date, schools within each subject, and participants within
 * each school. Each level filters the whole input again by the values held in its ancestor nodes'
 * first cells. Each node's child set is attached only after the set is filled.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;

namespace RBD.Client.Common.Entity {
    public static class StationParticipantExtension {
        public static StationParticipantTreeList ToTreeList(this IEnumerable<StationParticipantEntity> entity) {
            var examdates = entity.Select(x => x.ExamDateString).Distinct();
            // The root has no parent and no cells, and it is the value returned; the date nodes
            // hang under it.
            var nullRoot = new StationParticipantTreeList(null, null);
            var rootList = new HashSet<StationParticipantTreeList>();
            rootList.UnionWith(examdates.Select(x => new StationParticipantTreeList(nullRoot, new object[] { x })));
            foreach (var examdate in rootList) {
                // A date node's first cell is the date string it was built from, so comparing it
                // back to each record's date selects that date's records.
                var subjs = entity.Where(x => x.ExamDateString == examdate.cellsCore[0].ToString()).Select(x => x.Subject).Distinct();
                var subjList = new HashSet<StationParticipantTreeList>(subjs.Select(x => new StationParticipantTreeList(examdate, new object[] { x })));

                foreach (var subj in subjList) {
                    var stations = entity.Where(x => x.ExamDateString == examdate.cellsCore[0].ToString()).Where(x => x.Subject == subj.cellsCore[0].ToString()).Select(x => x.SchoolId).Distinct();
                    // Each school id maps to every record with that id, whatever its date or
                    // subject; only the first record is used, for the label and attached entity.
                    var stationsGuids = stations.ToDictionary(x => x, y => entity.Where(z => z.SchoolId == y));

                    var stationList = new HashSet<StationParticipantTreeList>();

                    foreach (var sid in stationsGuids.Keys) {
                        var s = stationsGuids[sid].First();
                        // Label is "code name", e.g. code 12 and name Lyceum give "12 Lyceum".
                        var stationItem = new StationSchoolItemTreeList(subj, new object[] { string.Format("{0} {1}", s.SchoolCode, s.SchoolName) }, s);
                        stationList.Add(stationItem);

                        // Duplicates are removed by the records' own equality, so equal records
                        // give one participant node.
                        var participants = entity.Where(x => x.ExamDateString == examdate.cellsCore[0].ToString()).Where(x => x.Subject == subj.cellsCore[0].ToString()).Where(x => x.SchoolId == s.SchoolId).Select(x => x).Distinct();
                        var participantsGuids = participants.ToDictionary(x => x, y => entity.Where(z => z.Equals(y)));

                        var participantList = new HashSet<StationParticipantTreeList>();

                        foreach (var partid in participantsGuids.Keys) {
                            var p = participantsGuids[partid].First();
                            // Label is "surname name second name", joined by single spaces.
                            var participantItem = new StationParticipantItemTreeList(stationItem, new object[] { string.Format("{0} {1} {2}", p.Surname, p.Name, p.SecondName) }, p);
                            participantList.Add(participantItem);
                        }

                        stationItem.ChildrenCore(participantList);
                    }

                    subj.ChildrenCore(stationList);
                }

                examdate.ChildrenCore(subjList);
            }

            nullRoot.ChildrenCore(rootList);
            return nullRoot;
        }
    }
}
