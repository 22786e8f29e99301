namespace SolidEdge.AddIn.PribeVo
{
    //
    // Note: These values must match the resource identifiers defined in the Win32 .rc file,
    //       which will determine the identifiers of the corresponding ITEM elements in RibbonX. 
    //
    internal static class Win32ResourceIDs
    {
        /// <summary>
        /// Bitmap IDs; each value must equal its identifier in the .rc file, or RibbonX items
        /// reference the wrong image.
        /// </summary>
        public static class BMP
        {
            public const int BlueToolbarSmall = 100;
            public const int FileSave = 101;
            public const int FileSaveLarge = 105;
            public const int BlueToolbarLarge = 200;
        }

        /// <summary>
        /// PNG sizes pair by offset: 30x for 32x32, 40x for 48x48, e.g. Search 302/402.
        /// </summary>
        public static class PNG
        {
            public const int ToolbarSmall = 300;
            public const int ToolbarLarge = 400;

            public const int Question_32x32 = 301;
            public const int Question_48x48 = 401;

            public const int Search_32x32 = 302;
            public const int Search_48x48 = 402;
        }
    }
}
