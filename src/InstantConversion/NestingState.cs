/*
 * Tracks whether the current position inside nested blocks is active. It uses a depth counter, a
 * recorded depth at which activity was switched off, and a stack of per-level branch flags. Push
 * and Pop must be paired for the depth to stay balanced. Clone gives each copy its own stack.
 */
using System.Collections.Generic;

namespace InstantConversion
{
    internal sealed class NestingState
    {
        private bool active;

        private int activeDepth;

        public NestingState()
        {
            branches = new Stack<bool>();
            active = Module1.bdh != 0;
            // -1 means no enclosing level has switched activity off. Push and Pop only change
            // active or the branch stack while this holds.
            activeDepth = -1;
        }

        public NestingState Clone
        {
            get
            {
                NestingState copy = (NestingState)MemberwiseClone();
                // MemberwiseClone shares the stack reference, so the copy gets the result of
                // _g923._g718 instead.
                copy.branches = _g923._g718<bool>(branches, null);
                return copy;
            }
        }

        public bool IsActive
        {
            get => active;
            set
            {
                if (activeDepth == Module1.bdi)
                    active = value;
            }
        }

        public void EnterAlternative(bool value)
        {
            if (activeDepth == Module1.bdj)
            {
                if (active)
                    activeDepth = depth;
                else
                    active = true;

                if (value && branches.Count > 0 && branches.Peek())
                {
                    branches.Pop();
                    branches.Push(false);
                }
            }
        }

        public void Push(bool value)
        {
            // Depth always grows, but the branch flag is pushed only while activeDepth is -1. As a
            // result, levels nested inside a switched-off region add nothing to the stack.
            depth += Module1.bdk;
            if (activeDepth == -1)
            {
                active = true;
                branches.Push(value);
            }
        }

        public void Pop()
        {
            // Leaving the level that switched activity off clears the recorded depth. After that,
            // if activeDepth is -1, one branch flag is popped, and a true flag restores active.
            if (activeDepth == depth)
                activeDepth = Module1.bdl;
            if (activeDepth == -1 && branches.Count > 0 && branches.Pop())
                active = true;
            // Depth never drops below 0, even when there are more pops than pushes.
            if (depth > 0)
                depth--;
        }

        private Stack<bool> branches;

        private int depth;
    }
}
