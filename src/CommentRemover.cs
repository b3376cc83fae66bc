/*
 * Cuts a line at the first Module1.mk character and trims trailing whitespace; lines without it
 * stay unchanged.
 */
using System;

internal static class CommentRemover {
    private static void TruncateAtMarker(ref string line)
    {
        var markerIndex = line.IndexOf((char)Module1.mk);
        while (true)
        {
            if (markerIndex > -1) {
                line = line.Substring(0, markerIndex).TrimEnd([]);
            }

            break;
        }
    }
}
