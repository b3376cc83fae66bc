/*
 * Keeps one process-wide current marker, which callers switch between the primary and secondary
 * markers, and finds or prefixes that marker in code text. Because the selection is static,
 * FindMarker uses whichever marker the last Use call chose.
 */
using System;
using static Instant_CSharp.Module1;

namespace Instant_CSharp
{
    public static class CommentMarker
    {
        public static readonly string PrimaryMarker;
        public static readonly string SecondaryMarker;
        public static string CurrentMarker { get; private set; }

        public static void UsePrimaryMarker()
        {
            CurrentMarker = PrimaryMarker;
        }

        public static void UseSecondaryMarker()
        {
            CurrentMarker = SecondaryMarker;
        }

        /// <summary>
        /// Searches from just after MarkerSearchStart and skips every hit inside a literal. It
        /// returns the first hit outside one, or the negative IndexOf result once no hit remains.
        /// </summary>
        internal static int FindMarker(string text)
        {
            int index = Module1.MarkerSearchStart;
            while ((index = CodeText.IndexOf(text, CurrentMarker, index + 1)) > -1)
            {
                if (!TextUtilities.IsInsideLiteral(text, index))
                {

                    break;
                }
            }

            return index;
        }

        public static string WithSecondaryMarker(string text)
        {

            return SecondaryMarker + TextUtilities.FormatComment(text);
        }

        public static string WithPrimaryMarker(string text)
        {

            return PrimaryMarker + TextUtilities.FormatComment(text);
        }
    }
}
