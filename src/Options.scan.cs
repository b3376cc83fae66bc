namespace Options
{
    /// <summary>The conversion option the declaration scan reads.</summary>
    public static partial class ConversionOptions
    {
        /// <summary>
        /// Drop ByRef from parameters that the method never writes to (and that are not
        /// structures). Off unless set.
        /// </summary>
        public static bool RemoveUnneededByRef { get; set; }
    }
}
