/*
 * Completes each auditorium's seat grid from its row and column counts and flags data that does
 * not fit that grid. For every auditorium that is not deleted and is ready to process, any missing
 * cell gets a new place entity with a warning and a generated import source. The new places are
 * merged into the data source's places and linked in the sale domain. Afterwards, auditoriums
 * sized 0 x 0 are marked broken, and places lying outside their auditorium's dimensions are marked
 * deleted and changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class AuditoriumsCorrector
    {
        /// <summary>
        /// Resolved from the container on every access; only its RegionCode is read, once per
        /// created place.
        /// </summary>
        public static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        public static void CorrectAuditoriums(this DataSource.ImportDataSource data)
        {
            List<ImportEntity<PlacesDto>> lostPlaces = new List<ImportEntity<PlacesDto>>();
            foreach (var auditorium in data.Auditoriums.Where(c => !c.IsAnyDeleted && c.ReadyToProcess))
            {
                var placesAuditorium = data.Places.Where(c => c.Item.AuditoriumSurrogateKey.Equals(auditorium.Item.AuditoriumSurrogateKey));
                // Only counts are compared: a 3 x 4 auditorium with 10 places gives diff 2, so the
                // grid is scanned, while 12 places skip it.
                int diff = auditorium.Item.RowsCount * auditorium.Item.ColsCount - placesAuditorium.Count();
                if (diff == 0)
                    continue;
                // Rows and columns are 1-based, so cells run from (1,1) to (RowsCount,ColsCount).
                for (int row = 1; row <= auditorium.Item.RowsCount; row++)
                {
                    for (int col = 1; col <= auditorium.Item.ColsCount; col++)
                    {
                        if (placesAuditorium.Any(c => c.Item.Col == col && c.Item.Row == row))
                            continue;
                        PlacesDto lost = new PlacesDto
                            {
                                DtoID = Guid.NewGuid(),
                                AuditoriumCode = auditorium.Item.AuditoriumCode,
                                Station = auditorium.Item.Station,
                                Col = col,
                                Row = row,
                                Region = Key.RegionCode,
                                IsBad = false,
                            };
                        ImportEntity<PlacesDto> ie = lost.ToImportEntity();
                        ie.IsNew = true;
                        ie.AddWarning(string.Format("Место добавлено в структуру {0}x{1} автоматически", auditorium.Item.RowsCount, auditorium.Item.ColsCount), false);
                        // Guid.Empty marks the source as generated rather than read from a real
                        // file.
                        ie.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                        lostPlaces.Add(ie);
                    }
                }
            }
            // Created places come first, and Union drops entries that the entity's equality treats
            // as duplicates.
            data.Places = lostPlaces.Union(data.Places).ToList();
            if (lostPlaces.Count > 0)
            {
                // Ids of the created places let the linker process only them after the merge.
                HashSet<Guid> placesIds = new HashSet<Guid>();
                placesIds.UnionWith(lostPlaces.Select(c => c.DtoId));
                PlacesLinker pLinker = new PlacesLinker(data, ImportGroup.SaleDomain, false);
                pLinker.Link(data.Places.Where(c => placesIds.Contains(c.DtoId)).ToList(), false);
            }
            // Not limited to ready or undeleted auditoriums, unlike the loop above.
            var zeroDimensionalAuditoriems = data.Auditoriums.Where(c => c.Item != null && c.Item.RowsCount == 0 && c.Item.ColsCount == 0);
            foreach (var zda in zeroDimensionalAuditoriems)
            {
                var message = String.Format("Исключена аудитория с рамерностью 0 x 0: ({0}) {1}",
                                            zda.Item.AuditoriumCode, zda.Item.AuditoriumName);
                zda.IsBroken = true;
                zda.AddWarning(message, true);
            }

            // Pairs places with their auditorium by surrogate key; in a 5 x 8 auditorium a place
            // in row 6 or column 9 counts as extra.
            var extraPlaces = data.Auditoriums.Join(data.Places, a => a.Item.AuditoriumSurrogateKey, p => p.Item.AuditoriumSurrogateKey, (a, p) => new { a, p }).Where(a => a.a.Item.ColsCount < a.p.Item.Col || a.a.Item.RowsCount < a.p.Item.Row).Select(a => a.p);
            foreach (var ep in extraPlaces)
            {
                var message = String.Format("Место вне структуры аудиотории: {0}, Ряд: {1}, Место: {2}",
                                            ep.Item.With(x => x.AuditoriumDto).Return(x => x.AuditoriumCode, ep.Item.AuditoriumName), ep.Item.Row,
                                            ep.Item.Col);
                ep.IsDeleted = true;
                ep.IsChanged = true;
                ep.AddWarning(message, true);
            }
        }
    }
}
