/*
 * Holds the package GUID both as a constant string and as a parsed Guid, plus the command set
 * GUID.
 */
using System;

namespace Vsip.PelviRo
{
    internal class GuidList
    {
        public const string guidGalsaVanPkgString = "3ddaef51-6831-43e2-848f-5e87326e6d59";
        public static readonly Guid guidGalsaVanPkg = new Guid(guidGalsaVanPkgString);
        public static readonly Guid guidGalsaVanCmdSet = new Guid("dc9c7fcd-6e51-4cf9-b9cf-e6185af25fee");
    }
}
