using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ObriTia
{
    static class Shell
    {
        /// <summary>
        /// Opens a folder or a link with the desktop's handler. Debian's Mono 6.8 finds xdg-open
        /// for a shell start but never runs it and throws instead, so there xdg-open is started
        /// directly.
        /// </summary>
        public static void Open(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch (Win32Exception) when (Type.GetType("Mono.Runtime") != null)
            {
                Process.Start("xdg-open", "\"" + target + "\"");
            }
        }
    }
}
