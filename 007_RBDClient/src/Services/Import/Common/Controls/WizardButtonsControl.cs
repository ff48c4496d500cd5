/*
 * Button strip for a step-by-step import wizard that tracks the current step and turns clicks into
 * Next, Previous, Cancel and Finish events for the hosting form. The host fills WizardSteps,
 * handles the events and calls GetNextStep or GetPreviousStep to move. Each move goes through
 * GetStep, which updates the Back button and the Next caption and passes over skipped steps in the
 * direction of travel. Steps are identified by their own StepNumber, and the wizard message
 * manager can switch steps on or off by type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.Common.Controls
{
	public class WizardButtonsControl : UserControl
	{
		#region Wizard Buttons Control zone

		#region Наименования кнопок

		const string NEXT_BUTTON_TEXT = "Далее >>>";
		const string FINISH_BUTTON_TEXT = "Загрузить в БД";

		#endregion

		#region Исключения

		const string OUT_OF_RANGE_EXCEPTION = "Устанавливаемый индекс страницы выходит за пределы количества страниц визарда.";
		const string NULL_REFERENCE_OR_ZERO_EXCEPTION = "Запрашиваемый индекс страницы выходит за пределы количества страниц визарда.";
		const string STEP_NOT_FOUND_EXCEPTION = "апрашиваемая страница визарда не найдена.";

		#endregion

		#region События кнопок

		/// <summary>
		/// Each event starts with an empty handler so the click code can raise it without a null
		/// check.
		/// </summary>
		public event Action OnNext = delegate { };
		public event Action OnPrevious = delegate { };
		public event Action OnCancel = delegate { };
		public event Action OnFinish = delegate { };

		#endregion

		#region Поля класса

		/// <summary>
		/// Set by GetNextStep and GetPreviousStep and read by GetStep to choose which way to move
		/// past a skipped step.
		/// </summary>
		bool _increment = true;	// флаг, для определения направления итерации по страницам
		/// <summary>
		/// -1 means no step has been chosen yet, and ActualStep then starts the wizard at step 1.
		/// </summary>
		int _stepNumber = -1;		// текущий номер страницы визарда

		// Страницы визарда
		List<IStepPresenter> _wizardSteps = null;
		public List<IStepPresenter> WizardSteps
		{
			get { return this._wizardSteps; }
			set { this._wizardSteps = value; }
		}

		// Состояние выключенности кнопок
		public bool WizardCancelButtonDisable
		{
			set { this.btn_Cancel.Enabled = !value; }
		}
		public bool WizardButtonsDisable
		{
			set 
			{
				// Passing false re-enables Cancel too, while passing true leaves Cancel as it is,
				// so the user can still cancel while Next and Back are off.
				if (!value) this.btn_Cancel.Enabled = true;
				this.btn_Next.Enabled = this.btn_Previous.Enabled = !value;
			}
		}

		// Крайние страницы визарда
		public bool IsFirstStep
		{
			// First and last are taken from the own StepNumber values of the steps not skipped,
			// not from list positions.
			get { return (_stepNumber == WizardSteps.Where(c => !c.IsSkipped).Min(c => c.StepNumber)); }
		}
		/// <summary>
		/// Min and Max throw when WizardSteps is empty or every step is skipped, so at least one
		/// step must stay active.
		/// </summary>
		public bool IsLastStep
		{
			get { return (_stepNumber == WizardSteps.Where(c => !c.IsSkipped).Max(c => c.StepNumber)); }
		}

		// Запрашиваемая страница
		public IStepPresenter ActualStep
		{
			get
			{
				if (this._stepNumber == -1) GetStep(1);
				// SingleOrDefault throws if two steps share a StepNumber, and a number with no
				// step ends in the exception below.
				IStepPresenter step = WizardSteps.SingleOrDefault(c => c.StepNumber == this._stepNumber);

				if (step == null)
					throw new ApplicationException(STEP_NOT_FOUND_EXCEPTION);

				return step;
			}
		}

		#endregion

		#region Конструктор класса (кнопки)

		public WizardButtonsControl()
		{
			InitializeComponent();

			// Взаимодейстие между WizardForm-ом вне этого контрола и внутри него
			this.btn_Next.Click += new EventHandler(btn_Next_Click);
			this.btn_Previous.Click += new EventHandler(btn_Previous_Click);
			// Cancel passes straight through without disabling any buttons.
			this.btn_Cancel.Click += new EventHandler((a, b) => this.OnCancel());
			
			// Вкл/выкл страниц визарда
			MessageManager.OnOffStep += new Action<Type, bool>(OnOffStep);
		}

		#endregion

		#region Методы обработки событий

		void btn_Previous_Click(object sender, EventArgs e)
		{
			this.WizardButtonsDisable = true;	// гасим кнопки
			this.OnPrevious();					// запускаем цикл перехода на страницу выше 
		}
		void btn_Next_Click(object sender, EventArgs e)
		{
			this.WizardButtonsDisable = true;	// гасим кнопки
			// The host must set WizardButtonsDisable to false after handling either event, or Next
			// and Back stay off.
			if (IsLastStep) this.OnFinish(); else this.OnNext();
		}

		#endregion

		#region Методы работы с визардом

		// Перебор страниц визарда
		public IStepPresenter GetStep(int number)
		{
			if (WizardSteps == null || WizardSteps.Count == 0)
				throw new ApplicationException(NULL_REFERENCE_OR_ZERO_EXCEPTION);

			// Only numbers above the step count are rejected here, so with four steps GetStep(5)
			// throws.
			if (WizardSteps.Count < number)
				throw new ApplicationException(OUT_OF_RANGE_EXCEPTION);
		
			// Назначение нужного номера страницы
			_stepNumber = number;
			// A recursive call below updates the buttons again, so they end up matching the step
			// finally chosen.
			ShowHideButtons();

			// Если выбранная страница не для показа
			if (ActualStep.IsSkipped)
			{
				// Задаем инкремент или декремент страницы (в зависимости от флага и увеличиваем или уменьшаем номер страницы)
				if (_increment) number++; else number--;

				// Выбираем страницу визарда согласно декременту/инкременту и выходим
				GetStep(number);
			}

			// With steps 1 to 4 and step 3 skipped, GetNextStep from 2 calls GetStep(3), which
			// moves on to GetStep(4). The recursive result is dropped, but _stepNumber is now 4,
			// so step 4 is returned.
			return ActualStep;
		}
		public void OnOffStep(Type steptype, bool skipped)
		{
			// Matches the exact runtime type and changes only the first match, and an unknown type
			// is ignored. The buttons are not refreshed here, so the change shows at the next
			// move.
			IStepPresenter step = WizardSteps.FirstOrDefault(c => c.GetType().Equals(steptype));
			if (step != null) step.IsSkipped = skipped; 
		}

		private void ShowHideButtons()
		{
			this.btn_Previous.Visible = !IsFirstStep;
			this.btn_Next.Text = IsLastStep ? FINISH_BUTTON_TEXT : NEXT_BUTTON_TEXT;
		}

		public IStepPresenter GetNextStep()
		{
			_increment = true;
			// Only the direction flag matters here, since GetStep assigns _stepNumber again.
			return GetStep(_stepNumber = _stepNumber + 1);
		}
		public IStepPresenter GetPreviousStep()
		{
			_increment = false;
			return GetStep(_stepNumber = _stepNumber - 1);
		}

		#endregion

		#endregion

		#region Кнопки

		#region Менеджер сообщений визарда

		static WizardMessageManager MessageManager
		{
			// Resolved from WizardManagers on every access instead of being stored.
			get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
		}

		#endregion

		#region Автозаполнение****************

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btn_Next = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Previous = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btn_Next
            // 
            this.btn_Next.Location = new System.Drawing.Point(244, 0);
            this.btn_Next.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Next.Size = new System.Drawing.Size(110, 28);
            this.btn_Next.TabIndex = 2;
            this.btn_Next.Text = "Далее >>>";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(128, 0);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Size = new System.Drawing.Size(110, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Отмена";
            // 
            // btn_Previous
            // 
            this.btn_Previous.Location = new System.Drawing.Point(11, 0);
            this.btn_Previous.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Previous.Name = "btn_Previous";
            this.btn_Previous.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Previous.Size = new System.Drawing.Size(110, 28);
            this.btn_Previous.TabIndex = 0;
            this.btn_Previous.Text = "<<< Назад";
            // 
            // WizardButtonsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Previous);
            this.Controls.Add(this.btn_Next);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WizardButtonsControl";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(357, 30);
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Previous, Cancel and Next sit left to right with tab order 0, 1 and 2. The constructor,
        /// not the designer, wires their Click handlers.
        /// </summary>
        private SimpleButton btn_Next;
        private SimpleButton btn_Cancel;
        private SimpleButton btn_Previous;
		#endregion
    }
}
