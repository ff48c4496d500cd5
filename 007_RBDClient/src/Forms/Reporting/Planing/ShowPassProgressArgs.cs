/*
 * Carries one export step's folder, file name and position to OnResultDisplay handlers.
 */
using System;


namespace RBD.Client.Forms.Reporting.Planing
{
    public class ShowPassProgressArgs : EventArgs
    {
        /// <summary>
        /// Set by a handler to stop DoExport before this file is written.
        /// </summary>
        public bool Cancel;
        public string Path;
        public string File;
        public int CurrentStep;
        public int AllSteps;
        public ShowPassProgressArgs(String path,String file,int currentStep,int allSteps)
        {
            this.Path = path;
            this.File = file;
            this.CurrentStep = currentStep;
            this.AllSteps = allSteps;
        }
    }
}
