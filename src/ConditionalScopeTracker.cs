using System.Collections.Generic;

/// <summary>
/// Tracks whether code inside nested conditional blocks is active or skipped. Once a scope goes
/// inactive, every nested enter and exit only moves the depth until that scope closes.
/// </summary>
internal static class ConditionalScopeTracker
{
    private static Stack<bool> _scopeStates = new Stack<bool>();
    private static int _depth;
    private static bool _isActive;
    private static int _inactiveDepth;

    public static void Reset()
    {
        _isActive = true;
        _depth = 0;
        // -1 means no scope is currently inactive. Otherwise it holds the depth of the scope that
        // turned inactive.
        _inactiveDepth = -1;
        _scopeStates.Clear();
    }

    /// <summary>
    /// Writes are ignored while an inactive scope is open, so nested code cannot switch itself back
    /// on.
    /// </summary>
    public static bool IsActive { get { return _isActive; } set { if (_inactiveDepth == -1) _isActive = value; } }

    /// <summary>
    /// Switches to the next branch of the current scope. An active branch makes the rest inactive
    /// at this depth, and an inactive one hands activity over to this branch.
    /// </summary>
    public static void EnterAlternative(bool clearReactivation)
    {
        if (_inactiveDepth == -1)
        {
            if (_isActive)
                _inactiveDepth = _depth;
            else
                _isActive = true;

            // Clears the current scope's reactivate-on-exit flag so that leaving the scope does
            // not force activity back on.
            if (clearReactivation && _scopeStates.Count > 0 && _scopeStates.Peek())
            {
                _scopeStates.Pop();
                _scopeStates.Push(false);
            }
        }
    }

    public static void EnterScope(bool reactivateOnExit)
    {
        _depth++;

        // Scopes entered inside an inactive scope push nothing. This keeps the stack matched to
        // the scopes that were entered while active.
        if (_inactiveDepth == -1)
        {
            _isActive = true;
            _scopeStates.Push(reactivateOnExit);
        }
    }

    public static void ExitScope()
    {
        // Leaving the scope that went inactive restores normal tracking before the stack is popped
        // below.
        if (_inactiveDepth == _depth)
            _inactiveDepth = -1;

        if (_inactiveDepth == -1 && _scopeStates.Count > 0 && _scopeStates.Pop())
            _isActive = true;

        // An unmatched exit at depth 0 leaves the depth at 0 instead of going negative.
        if (_depth > 0)
            _depth--;
    }
}
