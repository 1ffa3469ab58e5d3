using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// A process running on the device.
    /// </summary>
    public class PelmeviaCeProcess
    {
        /// <summary>
        /// Gets the process's name.
        /// </summary>
        public string ProcessName { get; private set; }

        /// <summary>
        /// Lists the processes running on the device.
        /// </summary>
        public static List<PelmeviaCeProcess> GetProcesses()
        {
            List<PelmeviaCeProcess> listProcesses = new List<PelmeviaCeProcess>();
            // Reading ProcessName can throw InvalidOperationException for a process that has just
            // exited. Such entries are skipped, so the list may hold fewer processes than were
            // enumerated.
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    listProcesses.Add(new PelmeviaCeProcess { ProcessName = process.ProcessName });
                }
                catch (InvalidOperationException)
                {
                    // the process ended while the list was read
                }
            }
            return listProcesses;
        }
    }
}
