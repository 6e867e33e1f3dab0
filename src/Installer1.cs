using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Configuration.Install;
using System.Collections;

namespace SetPath
{
    /// <summary>
    /// Marks this class to be picked up and run by the installer tooling.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public Installer1()
        {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            // Any failure, including a missing targetDir, is swallowed, so the install never fails
            // because of these environment changes.
            try 
            {
                // Get the target directory
                string directory = this.Context.Parameters["targetDir"];

                // Add the target directory to the path environment variable
                string path = 
                    Environment.GetEnvironmentVariable("path", 
                    EnvironmentVariableTarget.User);
                 // Null means the user has no PATH of its own yet; the folder then becomes the
                 // only entry, with no separator.
                 if (path == null || path.Length == 0)
                {
                                // targetDir is joined to "bin" with no separator, so it must end
                                // with a backslash.
                                Environment.SetEnvironmentVariable("path", 
                                directory + @"bin", EnvironmentVariableTarget.User);
                } 
                else 
                {
                    // Whole ';'-separated entries are compared, so an entry that merely contains
                    // this folder name doesn't count as present. JALLEFEN below is set either way.
                    if (path.Split(';').Contains(directory + "bin"))
                    {
                        // already added the directory to the path
                    }
                    else
                    {
                        // Prepending puts this bin folder ahead of all existing user entries. For
                        // example, targetDir "C:\App\" and PATH "C:\Tools" give
                        // "C:\App\bin;C:\Tools".
                        Environment.SetEnvironmentVariable(
                            "path",
                            directory + @"bin;" + path,
                            EnvironmentVariableTarget.User);
                    }
                }

                // Add JALLEFEN variable for install directory
                string jallefenEnvVar =
                    Environment.GetEnvironmentVariable("JALLEFEN",
                    EnvironmentVariableTarget.User);
                // The inequality test alone decides this; the null and empty checks add nothing.
                if (jallefenEnvVar == null || jallefenEnvVar.Length == 0 || jallefenEnvVar != directory)
                {
                    Environment.SetEnvironmentVariable(
                        "JALLEFEN",
                        directory,
                        EnvironmentVariableTarget.User);
                }
            }
            catch (Exception)
			{
            }
            finally
            {
                // Runs on every path, including a swallowed failure, so the base installer's own
                // steps always run.
                base.Install(stateSaver);
            }
        }

        /// <summary>
        /// Sets up for writing, and then writes Contents to fileName
        /// </summary>
        public void writeFileFromString(string fileName, string fileContents)
        {
            //code for writing 'fileContents' to fileName
            try 
            {
                // The stream is closed even if a write throws; FileMode.Create overwrites an
                // existing file.
                using (System.IO.FileStream fileStream =
                new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                System.IO.StreamWriter streamWriter =
                new System.IO.StreamWriter(fileStream);
                streamWriter.WriteLine(fileContents);
                streamWriter.Close();
                }
            } 
            catch (System.Exception exception) 
            {
                // Errors are only printed to the console and never reach the caller.
                System.Console.WriteLine("writeFile problem: "+exception.Message);
             }
        } //end of method writeFileFromString

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
           base.Uninstall(savedState);
        }
    }
}
