// Stands in for part of the absent outside library nsoftware.BribeNex: the runtime licence check
// its components run, held as the project's own components hold theirs (003 ZenleRix).
using System;

namespace nsoftware.BribeNex
{
    internal static class RuntimeLicenseCheck
    {
        /// <summary>
        /// No key is valid here: the check refuses every key, and the component goes on as the
        /// trial path of the project's own components does (an empty trial prompt, then on).
        /// </summary>
        internal static void Run(Type component, string rtk, ref bool passed)
        {
            if (passed) return;
            if (!IsValid(rtk)) ShowTrialDialog(component.Name);
            passed = true;
        }

        static bool IsValid(string rtk) { return false; }

        static void ShowTrialDialog(string component) { }
    }
}
