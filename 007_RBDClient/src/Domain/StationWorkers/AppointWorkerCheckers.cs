/*
 * Decides whether a station worker may be appointed to an exam subject. A checker keeps its own
 * list of the worker's subject codes and, for some rules, a target subject code. CanAppoint
 * returns the verdict and, on refusal, sets ErrorCode, whose description GetMessage returns. The
 * base checker always allows, and the subclasses override CanAppoint with their own rules.
 * ErrorCode changes only inside CanAppoint, so read it or GetMessage after that call.
 */
namespace RBD.Client.Domain.StationWorkers {
	using System.Collections.Generic;
	using System.Linq;

	using RBD.Client.Common.Enums;
	using RBD.Common;

	public class AppointWorkerChecker {
		/// <summary>
		/// Shared instance built by the private constructor: it has no specialization list, its
		/// subject code is 0, and CanAppoint is always true.
		/// </summary>
		public static AppointWorkerChecker Empty = new AppointWorkerChecker(); 

		public AppointWorkerChecker(IEnumerable<int> workerSubjects, int subjectCode) {
			Specialization = new List<int>(workerSubjects);
			SubjectCode = subjectCode;
			ErrorCode = WorkerAppointErrorCode.None;
		}

		/// <summary>
		/// This constructor sets neither ErrorCode nor SubjectCode, so both keep their type
		/// defaults.
		/// </summary>
		public AppointWorkerChecker(IEnumerable<int> workerSubjects) {
			Specialization = new List<int>(workerSubjects);
		}

		private AppointWorkerChecker() {
			ErrorCode = WorkerAppointErrorCode.None;
		}

		protected List<int> Specialization { get; private set; }
		public WorkerAppointErrorCode ErrorCode{ get; protected set; }
		protected int SubjectCode { get; private set; }


		public virtual bool CanAppoint() {
			return true;
		}

		//Получение описания-сообщения ошибки
		public string GetMessage() {
			return ErrorCode.GetDescription();
		}
	}

	// Проверка на то, что член ГЭК будет назначен в новый предмет с такой же специализацией.
	internal class AppointOrganizerInterlocutor : AppointWorkerChecker {
		public AppointOrganizerInterlocutor(
			IEnumerable<int> workerSubjects,
			IEnumerable<int> subjectsForCheck)
			:
			base(workerSubjects) {
			SubjectsForCheck = subjectsForCheck;
		}

		private IEnumerable<int> SubjectsForCheck { get; set; }

		public override bool CanAppoint() {
			// Passes when the worker shares at least one subject with SubjectsForCheck. For
			// example, a worker with {2, 7} passes a check against {7} but fails against {3}. An
			// empty list on either side fails.
			if(!Specialization.Intersect(SubjectsForCheck).Any()) {
				ErrorCode = WorkerAppointErrorCode.NotSameSpecialization;
				return false;
			}

			return true;
		}
	}

	// Проверка того, что назначают члена ГЭК с химексперт на химию 
	// И наоборот - есть ли вообще возможность назначить этого члена ГЭК на его предмет.
	public class AppointWorkerCheckerChemicalExpert : AppointWorkerChecker {
		public AppointWorkerCheckerChemicalExpert(IEnumerable<int> workerSubjects, int subjectCode)
			:
			base(workerSubjects, subjectCode) {}

		public override bool CanAppoint() {
			// Chemistry is the only subject this checker accepts. The checks run in order, so a
			// non-chemistry subject reports ChemicalExpertNotNeed even when the specialization
			// would also miss.
			if(SubjectCode != (int)RBD.Client.Common.Enums.Subjects.Chemistry) {
				ErrorCode = WorkerAppointErrorCode.ChemicalExpertNotNeed;
				return false;
			}

			if(!Specialization.Contains(SubjectCode)) {
				ErrorCode = WorkerAppointErrorCode.NotSameSpecialization;
				return false;
			}

			return true;
		}
	}
}
