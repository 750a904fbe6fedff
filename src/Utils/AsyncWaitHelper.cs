using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SolriVo.Utils
{
    public static class AsyncWaitHelper
    {
        /// <summary>Runs work off the UI thread, then done on the owner's UI thread.</summary>
        public static void AsyncWaitDo(Control owner, Action work, Action done)
        {
            Task.Run(work).ContinueWith(t => owner.BeginInvoke(done));
        }
    }
}
