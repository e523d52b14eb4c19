/*
 * Base for file processors: Process returns false for an empty or missing path and otherwise
 * defers to ProcessInner.
 */
using System.IO;

namespace LanvoBex.Mobile.Core.DataSyn.Download.Processor
{
    public abstract class Processor
    {
        private bool Process(string sourcePath)
        {
            if (string.IsNullOrEmpty(sourcePath) || !File.Exists(sourcePath)) return false;

            return ProcessInner(sourcePath);
        }
        internal abstract bool ProcessInner(string sourcePath);
    }
}
