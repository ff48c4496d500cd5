/*
 * Places groupings of the selected participants into venues for the selected exam, and holds the
 * control's handlers and view properties. GetParticipantGroupping turns the selection into
 * groupings by school, class or participant. One of three fillers then gives each grouping its
 * candidate stations: from a registration query, from current-exam station appointments, or from a
 * template exam's appointments. Each filler that still has groupings left hands them to
 * AppointmentItAutomatically, which places them greedily, largest first. A placement is recorded
 * by lowering the venue's PPEAvalible and adding the grouping to its Items, so the venue entities
 * are shared state that every later placement reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Columns;
using NHibernate.Transform;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using RBD.Resources;
using Castle.ActiveRecord.Queries;
using System.Runtime.CompilerServices;

namespace RBD.Client.Forms.Controls.Planning
{
    // One SecureAccess per class: this piece's other-version attribute is kept as a comment; the class's is in ParticipantsPPEAppointment.cs.
    // [SecureAccess(ObjectType = SecureObjectType.ParticipantsPPEAppointment, AvailablePermissions = Permissions.Allow)]
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment
    {

        /// <summary>
        /// Registration-based filler: groupings whose PClass names a venue take one place there
        /// first, and the rest go to the greedy allocator.
        /// </summary>
        private void DoRegisrtyAuthomaticAppointment(ParticipantAutomaticEntity[] participants,  PPEAutomaticEntity[] ppeEntities, ParticipantAppointmentTypeOrder itemType)
        {
            // One row comes back per participant and station of their registration school, only
            // for participants entered for the selected exam and with DeleteType 0. The aliases
            // X1–X5 must match the Tuple properties that AliasToBean fills.
            string queryText = @"SELECT 
								CASE 
									WHEN p.SchoolRegistration = s.SchoolID THEN 1
									ELSE 0
								END as X1,
							st.StationID AS X2,
							p.ParticipantID AS X3,
                            p.pClass as X4,
                            s.SchoolID as X5
						FROM rbd_Schools s 
						JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantID = p.ParticipantID AND pe.ExamGlobalID = :exam
						JOIN rbd_Stations st ON st.SchoolFK = s.SchoolID 
                        WHERE p.DeleteType = 0 ";
            
						// The ParticipantID parameter carries item ids: participant ids for
						// Participant groupings, school ids for School and Class groupings. For
						// any other type no filter is appended, and every matching row for the
						// exam is returned.
						switch (itemType)
			{
			case ParticipantAppointmentTypeOrder.Participant:
				queryText = queryText + @"and p.ParticipantID IN (:ParticipantID)";
				break;
			case ParticipantAppointmentTypeOrder.School:
			case ParticipantAppointmentTypeOrder.Class:
				queryText = queryText + @"and s.SchoolID IN (:ParticipantID)";
				break;
			}
			SimpleQuery<RBD.Client.Common.Entity.Tuple<int, Guid, Guid, string, Guid>> query =
				new SimpleQuery<RBD.Client.Common.Entity.Tuple<int, Guid, Guid, string, Guid>>(
					typeof (RbdParticipants),
					QueryLanguage.Sql,
					queryText);
			query.SetParameterList("ParticipantID", participants.Select(x => x.ItemId).ToArray());
			// SelectedExamGlobalID is 0 when no main subject is selected.
			query.SetParameter("exam", SelectedExamGlobalID);								
			query.SetResultTransformer(Transformers.AliasToBean(typeof (RBD.Client.Common.Entity.Tuple<int, Guid, Guid, string, Guid>)));
			RBD.Client.Common.Entity.Tuple<int, Guid, Guid, string, Guid>[] result = query.Execute();
			// Class rows are kept only where the school id equals the Guid held in pClass. new
			// Guid throws if pClass is null or not in Guid form.
			if (itemType == ParticipantAppointmentTypeOrder.Class)
			{
				result = result.Where(e => e.X5 == new Guid(e.X4)).ToArray();
			}
            participants = participants.Select(p =>
                {
                    // Class groupings take stations of their own school only; other kinds take
                    // the stations of their own rows (the participant's, or the school's) whose
                    // school is the registration school.
                    if (p.ItemType == ParticipantAppointmentTypeOrder.Class) p.AvaliblePPE = result.Where(x => x.X5 == p.ItemId).Select(x => x.X2).ToArray();
                    else p.AvaliblePPE = result.Where(x => x.X1 == 1 && (p.ItemType == ParticipantAppointmentTypeOrder.Participant ? x.X3 : x.X5) == p.ItemId).Select(x => x.X2).ToArray();
                    return p;
                }).ToArray();

			// Every grouping is first added to the venue whose id equals its PClass Guid, before
			// any capacity check; a grouping without PClass (a school) is added to none.
			participants.Do(c => ppeEntities.Where(v => c.PClass != null && v.PPEId == new Guid(c.PClass))
				.Do(x => x.Items.Add(c)));

			// Groupings without stations are dropped only after the PClass pass above, so they
			// remain in that venue's Items.
			participants = participants.Where(c => c.AvaliblePPE.Length > 0).ToArray();
			
			if (participants.Length == 0)
				return;

			List<ParticipantAutomaticEntity> unsortedParticipants = new List<ParticipantAutomaticEntity>();

			foreach (var p in participants)
			{
				PPEAutomaticEntity ppeEntity = ppeEntities.Where(c => p.PClass != null && c.PPEId == new Guid(p.PClass)).FirstOrDefault();
				// A grouping takes a single place here, whatever its ItemCount, and only while
				// more than one place is free. Example: PPEAvalible 2 becomes 1 for the first
				// grouping with that PClass; the next one fails the > 1 test and falls through to
				// the greedy pass.
				if (ppeEntity != null && ppeEntity.PPEAvalible > 1)
				{
					ppeEntity.PPEAvalible -= 1;
					// The reference check stops a second add, since the PClass pass may already
					// have put this grouping in Items.
					if (!ppeEntity.Items.Any(i => ReferenceEquals(i, p)))
						ppeEntity.Items.Add(p);
					unsortedParticipants.Add(p);
				}
			}
			// Except removes the groupings placed here, using the entity's equality, so only
			// unplaced groupings reach the greedy allocator.
			participants = participants.Except(unsortedParticipants).ToArray();
			AppointmentItAutomatically(participants, ppeEntities);
		}

		private int SelectedExamGlobalID
		{
			get
			{
				return SelectedMainSubject.HasValue ? ExamFilter.ExamGlobalId(SelectedMainSubject.Value) : 0;
			}
		}

		/// <summary>
		/// Simple filler: stations come from the current exam's station appointments, and the
		/// appointment type decides which groupings may be placed.
		/// </summary>
		private void DoSimpleAuthomaticAppointment(ParticipantAutomaticEntity[] participants, IEnumerable<PPEAutomaticEntity> ppeEntities)
		{
			List<StationAutomaticEntity> stationFromParticipant = RbdParticipantsExamsOnStation.GetAppointmentsForStations(new Guid[] { }, SelectedExamGlobalID);
			participants = participants.Select(p =>
				{
					// Every type, Participant included, takes the stations whose SchoolId equals
					// the grouping's ItemId.
					switch (p.ItemType)
					{
                        case ParticipantAppointmentTypeOrder.Class:
                        case ParticipantAppointmentTypeOrder.School:
                            p.AvaliblePPE = stationFromParticipant.Where((x) => x.SchoolId == p.ItemId).Select((x) => x.StationId).ToArray();
                            break;
						case ParticipantAppointmentTypeOrder.Participant:
							p.AvaliblePPE = stationFromParticipant.Where((x) => x.SchoolId == p.ItemId).Select((x) => x.StationId).ToArray();
							break;
					}
					
					return p;
				}).ToArray();

			// RandomAddon keeps groupings with at least one station, or every grouping when
			// ReplaceAppointment is set. RandomAddonOnlyComplete keeps only groupings with exactly
			// one station. Any other type keeps all.
			if (AppointType == ParticipantsAppointmentType.RandomAddon)
				participants = participants.Where(c => c.AvaliblePPE.Length >= 1 || ReplaceAppointment).ToArray();
			else if (AppointType == ParticipantsAppointmentType.RandomAddonOnlyComplete)
				participants = participants.Where(c => c.AvaliblePPE.Length == 1).ToArray();
			
			if (participants.Length == 0)
				return;

			AppointmentItAutomatically(participants, ppeEntities);
		}

		/// <summary>
		/// Greedy first-fit allocator; it mutates the venue entities passed in and throws only on a
		/// null participants sequence.
		/// </summary>
		private void AppointmentItAutomatically(IEnumerable<ParticipantAutomaticEntity> participants, IEnumerable<PPEAutomaticEntity> ppeEntities)
		{
			if (participants == null)
				throw new ArgumentNullException("participants");

			// Distinct collapses equal groupings by the entity's equality. The largest ItemCount
			// goes first, so big groupings claim space before small ones. Example: venues with 30
			// and 10 places and groupings of 25, 12 and 8. The 25 goes to the first venue (leaving
			// 5), the 12 fits nowhere, and the 8 goes to the second venue (leaving 2).
			foreach (ParticipantAutomaticEntity groupingItem in participants.Distinct().OrderByDescending(x=>x.ItemCount))
			{
			 	// A venue is a candidate when its Participants list holds the grouping's id. If
			 	// AvaliblePPE is empty the station restriction is dropped; otherwise the venue
			 	// must be one of those stations.
			 	PPEAutomaticEntity[] availablePpe = ppeEntities.Where(c => c.Participants.Contains(groupingItem.ItemId))
                    .Where(x => !groupingItem.AvaliblePPE.IsNullOrEmpty() ? groupingItem.AvaliblePPE.Contains(x.PPEId) : true).ToArray();
				if (availablePpe.Length == 0) continue;

                // The first candidate in sequence order with enough free places wins, not the
                // tightest fit. A grouping with no such venue is skipped without error.
                PPEAutomaticEntity ppeEntity = availablePpe
                    .FirstOrDefault(c => c.PPEAvalible >= groupingItem.ItemCount);

				if (ppeEntity == null) continue;

				ppeEntity.PPEAvalible = ppeEntity.PPEAvalible - groupingItem.ItemCount;
				ppeEntity.Items.Add(groupingItem);
			}
		}

		/// <summary>
		/// Template filler: a grouping may go only to venues where its school sat the template
		/// exam, and not to venues where it already has a place for the current exam.
		/// </summary>
		private void DoTemplatedAuthomaticAppointment(ParticipantAutomaticEntity[] participants, IEnumerable<PPEAutomaticEntity> ppeEntities)
		{
			// SelectedSubject.Value throws InvalidOperationException when no subject is selected.
			// A template exam that is not found raises ApplicationException.
			DatExams examTemplated = DatExams.FindExamBySubjectDate(SelectedSubject.Value, SelectedExamWave);
			if (examTemplated == null) throw new ApplicationException("Экзамен выбранный в качестве шаблона не найден.");


			// Template appointments are limited to the venues being filled, so AvaliblePPE names
			// only those venues. OcupedPPE comes from the current exam's appointments.
			List<StationAutomaticEntity> templatedApointmentsPpe = RbdParticipantsExamsOnStation.GetAppointmentsForStations(ppeEntities.Select(c => c.PPEId).ToArray(), examTemplated.ExamGlobalID);
			List<StationAutomaticEntity> currentApointmentsPpe = RbdParticipantsExamsOnStation.GetAppointmentsForStations(new Guid[] {}, SelectedExamGlobalID);
			participants = participants.Select(p =>
				{
					switch (p.ItemType)
					{
						case ParticipantAppointmentTypeOrder.Class:
						case ParticipantAppointmentTypeOrder.School:
                            p.AvaliblePPE = templatedApointmentsPpe.Where((x) => x.SchoolId == p.ItemId).Select((x) => x.StationId).ToArray();
                            p.OcupedPPE = currentApointmentsPpe.Where(x => x.SchoolId == p.ItemId).Select(z => z.StationId).ToArray();
				             break;
						case ParticipantAppointmentTypeOrder.Participant:
                            p.AvaliblePPE = templatedApointmentsPpe.Where((x) => x.SchoolId == p.ItemId).Select((x) => x.StationId).ToArray();
							p.OcupedPPE = currentApointmentsPpe.Where((x) => x.SchoolId == p.ItemId).Select((x) => x.StationId).ToArray();
							break;
					}
					return p;
				}).ToArray();

			participants = participants.Where(c => c.AvaliblePPE.Length > 0).ToArray();
			if (participants.Length == 0)
				return;

			// Items are added inside this loop, so a later venue sees groupings already placed by
			// an earlier one.
			foreach (PPEAutomaticEntity ppe in ppeEntities)
			{
			    // Candidates for this venue come from the template. Those already placed here for
			    // the current exam, or already in any venue's Items (compared by reference), are
			    // removed.
			    ParticipantAutomaticEntity[] participantsForPpe = participants.Where(c => c.AvaliblePPE.Contains(ppe.PPEId)).ToArray();
				IEnumerable<ParticipantAutomaticEntity> dupe = participantsForPpe.Where(c => c.OcupedPPE.Contains(ppe.PPEId));
				ParticipantAutomaticEntity[] items = participantsForPpe.Except(dupe)
					.Where(c => !ppeEntities.Any(v => v.Items.Any(i => ReferenceEquals(i, c)))).ToArray();
				if (items.Length == 0)
					continue;

                // Each venue is filled separately; an item already placed in an earlier template
                // venue is skipped.
                AppointmentItAutomatically(items, new[] { ppe });
			}
		}

		/// <summary>
		/// Группировка групп по признаку типа участников(Участник/Класс/Школа)
		/// </summary>
		/// <param name="type">Тип группы</param>
		/// <returns></returns>
		private ParticipantAutomaticEntity[] GetParticipantGroupping(ParticipantAppointmentTypeOrder type)
		{
			switch (type)
			{
				case ParticipantAppointmentTypeOrder.School:
					// School groupings count the selected participants per ParentItem. Their
					// PClass is null, so the registration filler's PClass steps pass them by.
					return AllSelectedParticipants.Select(x => x.ParentItem).Distinct().Select(item => new ParticipantAutomaticEntity
					                                                                                   	{
					                                                                                   		ItemId = item,
					                                                                                   		ItemType = ParticipantAppointmentTypeOrder.School,
					                                                                                   		ItemCount = AllSelectedParticipants.Count(x => x.ParentItem == item),
					                                                                                   		PClass = null
					                                                                                   	}).ToArray();
				case ParticipantAppointmentTypeOrder.Class:
					// The anonymous pairs compare by value, so each distinct (ParentItem, PClass)
					// pair becomes one grouping. Groupings of one school share ItemId and differ
					// only by PClass. Example: school A with 3 pupils in one class and 2 in
					// another gives two groupings, counted 3 and 2.
					var res = AllSelectedParticipants.Select(x => new { x.ParentItem, x.PClass }).Distinct().Select(item => new ParticipantAutomaticEntity
						                                                                                                  	{
						                                                                                                  		ItemId =
						                                                                                                  			item.
						                                                                                                  				ParentItem,
						                                                                                                  		ItemType =
						                                                                                                  			ParticipantAppointmentTypeOrder.
						                                                                                                  				Class,
						                                                                                                  		ItemCount =
						                                                                                                  			AllSelectedParticipants.Count(
						                                                                                                  				x =>
						                                                                                                  				x.ParentItem ==
						                                                                                                  				item.ParentItem && x.PClass ==item.PClass),
						                                                                                                  		PClass = item.PClass
						                                                                                                  	});
                    return res.ToArray();
				// Participant groupings are one per selected entry, each counted as 1.
				case ParticipantAppointmentTypeOrder.Participant:
					return
						AllSelectedParticipants.Select(item => new ParticipantAutomaticEntity
						                                       	{
						                                       		ItemId = item.ItemId,
						                                       		ItemType = ParticipantAppointmentTypeOrder.Participant,
						                                       		ItemCount = 1,
						                                       		PClass = item.PClass
						                                       	}).ToArray();
			}

			// Any other type yields no groupings.
			return new ParticipantAutomaticEntity[0];
		}

		private void simpleButton3_Click(object sender, EventArgs e)
		{
			// The event is raised only when a handler is attached.
			if (OnCancelLastAction != null)
			{
				OnCancelLastAction(this, e);
			}
		}


		private void cb_Subjects_EditValueChanged(object sender, EventArgs e)
		{
			// Nothing is raised while no subject is selected, because the event carries the
			// subject value.
			if (OnAddonSubjectChange != null && SelectedSubject.HasValue)
			{
				OnAddonSubjectChange(this, new CustomEventArgs<int>(SelectedSubject.Value));
			}
		}

		/// <summary>
		/// Очищает контрол от заполнения данных
		/// </summary>
		private void Clear()
		{
			// Resets the editors, the venue control, the labels, the selection dictionaries and
			// the participant tree, and refills the addon areas from ExamFilter.
			cb_AppointType.EditValue = 0;
			radioGroupType.SelectedIndex = 0;
			radioPPE.SelectedIndex = 1;// вывод списка пунктов для разбивки
			radioParticipant.SelectedIndex = 1; // вывод списка групп для разбивки
			ppeLimit.Checked = false;
			participantLimit.Checked = false;
			onlyGiaAllowedCheckEdit.Checked = false;
			PPEControl.Clear();
			tbAppoint.Text = notAppoint.Text = participantSelected.Text = ppePlaceFree.Text = ppeNeedPlace.Text = addonPPEFilter.Text = "";
			AddonPPEGovernments = ExamFilter.Governments;
			AddonPPEAreas = ExamFilter.Areas;
			cb_selectorType.SelectedIndex = (int)ExamFilter.SelectedType;
			treeList2.DataSource = null;
			SelectedParticipants.Clear();
			SelectedParticipantsAppointed.Clear();
		}

		/// <summary>
		/// Отменяет распределение участников в пунктах проведения
		/// </summary>
		/// <param name="sender">Объект отправивший сообщение</param>
		/// <param name="e">Параметры события</param>
		private void cancelAppointParticipant_Click(object sender, EventArgs e)
		{
			// Если список распределённых участников пуст
			if (SelectedParticipantsAppointed.Count == 0)
			{
				return;
			}

			//Показываем диалоговое окно с подтверждением отмены распределения
			if (
				XtraMessageBox.Show(
					this,
					"Отменить распределение выбранных участников?",
					"Внимание",
					MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Locked participants are left out, so their appointments remain.
				CancelAppiontment(SelectedParticipantsAppointed.Values.Where(z => !z.IsParticipantLocked).ToList());
			}
		}

		/// <summary>
		/// Отменяет распределение участников в пунктах проведения
		/// </summary>
		/// <param name="sender">Объект отправивший сообщение</param>
		/// <param name="e">Параметры события</param>
		private void cancelAppointPPE_Click(object sender, EventArgs e)
		{
			// The selected venues are taken from the venue control; with none selected, a message
			// is shown instead of asking.
			List<PPEAppointmentEntity> participants = PPEControl.GetSelectedPPE;

			if (participants.Count > 0)
			{
				if (
					XtraMessageBox.Show(
						this,
						"Отменить распределение участников в выбранных ППЭ?",
						"Внимание",
						MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Cancelling is done by the OnCancelAppiontmentPpe handler, which gets the
					// selected venues.
					OnCancelAppiontmentPpe(this, new CustomEventArgs<List<PPEAppointmentEntity>>(participants));
				}
			}
			else
			{
				XtraMessageBox.Show(this, "Для отмены распределения не выбраны ППЭ.");
			}
		}
		/// <summary>
		/// Возвращает список всех данных по участникам
		/// </summary>
		private IList<ParticipantAppointmentEntity> FullParticipantsData
		{
			get
			{
				// The tree's root Item is not included; the result is flattened from its children.
				ParticipantAppointmentTreeList all = treeList2.DataSource as ParticipantAppointmentTreeList;
                return GetItems(all.Childs);
			}
		}

        /// <summary>
        /// Walks the tree depth-first, adding each node before its subtree. Example: children
        /// A(with A1, A2) and B give A, A1, A2, B.
        /// </summary>
        private static List<ParticipantAppointmentEntity> GetItems(IEnumerable<ParticipantAppointmentTreeList> childs)
        {
            List<ParticipantAppointmentEntity> items = new List<ParticipantAppointmentEntity>();
            foreach (var item in childs)
            {
                items.Add(item.Item);
                items.AddRange(GetItems(item.Childs));
            }
            return items;
        }

		private int ParticipantsTotal { get; set; }
		private int ParticipantsAppointed { get; set; }
		private int ParticipantsNotAppointed { get; set; }

		/// <summary>
		/// An empty list shows the info panel filling the control. Either way, the needed-place
		/// count and the free-place label are reset before binding.
		/// </summary>
		public RbdBinding<PPEAppointmentEntity> PPEList { set
		{
			if (value.Count > 0)
			{
				pn_infoStation.Visible = false;
			}
			else
			{
				pn_infoStation.Visible = true;
				pn_infoStation.Dock = DockStyle.Fill;
			}

			PPENeedPlace = 0;

			ppePlaceFree.Text = "0";

			PPEControl.Bind(value, ExamFilter.ExamDate, CurrentSubject);
		} }

		public int ParticipantTotal { set {
			tbTotal.Text = value.ToString();
		} }

		public RBD.Common.Enums.ShowType PPEParametrShow
		{
			get
			{
				// The radio index is cast straight to ShowType, so the radio items must stay in
				// the enum's value order.
				return (RBD.Common.Enums.ShowType) radioPPE.SelectedIndex;
			}
		}

		public int ParticipantParametrShow
		{
			get
			{
				// Returns the raw radio index, with no mapping to an enum.
				return radioParticipant.SelectedIndex;
			}
		}

		public bool ParticipantLimit
		{
			get
			{
				return participantLimit.Checked;
			}
		}

		public bool OnlyGiaAllowed
		{
			get
			{
				return onlyGiaAllowedCheckEdit.Checked;
			}
		}

		public bool PPELimit
		{
			get
			{
				return ppeLimit.Checked;
			}
		}

		public bool HasAppointCache
		{
			set
			{
				bt_HasAppointCache.Enabled = value;
			}
		}

        public List<INameEntity<string>> AddonWaveFilter
		{
			set
			{
				cb_ExamDates.Bind(value);
			}
		}

		public void AddonExamDatesClear()
		{
			// Removes the combo's data bindings; the bound wave list is set through
			// AddonWaveFilter.
			cb_ExamDates.DataBindings.Clear();
		}

    }
}
