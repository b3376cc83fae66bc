/*
 * Immutable pair of a start index and a length that marks one stretch of text.
 */
using static Module1;

namespace Instant_CSharp
{
    public sealed class TextSpan
    {
        public readonly int Start;
        public readonly int Length;

        public TextSpan(int start, int length)
        {
            Start = start;
            Length = length;
        }
    }
}
