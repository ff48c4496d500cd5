/*
 * Base window for child forms. Each instance gets its own Guid. When the form loads, it reports
 * that Guid as the active form to the GlobaEventsServiceManager resolved from the container. When
 * the form closes, it asks the manager to remove that Guid.
 */
using System.Windows.Forms;
using RBD.Client.Forms.MVP;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Reflection.Emit;
using RBD.Client.Domain;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services;

namespace RBD.Client.Forms
{
    public class StandardChildForm : RbdForm, IStandardChildForm
    {
        private System.ComponentModel.IContainer components = null;

        public StandardChildForm()
        {
            // The designer layout runs only when the ServerApp app setting is absent. When the
            // setting is present, the form is built without calling InitializeComponent.
            if (ConfigurationManager.AppSettings["ServerApp"] == null)
            {
                InitializeComponent();
            }
            FormId = Guid.NewGuid();
            Load += (s, e) => GlobalEvents.ActiveFormId = FormId;
            Closed += (s, e) => GlobalEvents.Remove(FormId);
        }
        public Guid FormId { get; set; }
        /// <summary>
        /// The manager is resolved from the container on every access and is not cached.
        /// </summary>
        public static GlobaEventsServiceManager GlobalEvents
        {
            get
            {
                var container = WinsdorContainer.GetContainer;
                return container.Resolve<GlobaEventsServiceManager>();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(329, 198);
            Name = "StandardChildForm";
            ResumeLayout(false);
        }
    }
}
