/*
 * Carries one download progress step. DavUpdater reports 0 of 1 at the start and 1 of 1 at the
 * end, so Current / Total gives the fraction done.
 */
using System;

namespace EasyConnect.Common.Updater
{
    public class UpdateProgressEventArgs : EventArgs
    {
        public double Current { get; }
        public double Total { get; }

        public UpdateProgressEventArgs(double current, double total)
        {
            Current = current;
            Total = total;
        }
    }
}
