/*
 * Holds the package and command-set GUIDs as string constants, and parses the command-set string
 * once into a Guid for reuse.
 */
using System;

namespace CyveNor.GalsaVan
{
    static class GuidList
    {
        public const string guidGalsaVanPkgString = "d76dc95b-c289-4e23-a961-9342762dae13";
        public const string guidGalsaVanCmdSetString = "aac88237-e65d-478f-ae4a-f2e4299271c0";

        public static readonly Guid guidGalsaVanCmdSet = new Guid(guidGalsaVanCmdSetString);
    };
}
