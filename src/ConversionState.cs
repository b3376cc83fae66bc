/*
 * Holds a conversion's state in protected fields that only this class and its subclasses can
 * write, while public code sees read-only getters, so every change to the state must come from a
 * subclass.
 */
using System.IO;

internal class ConversionState
{
    protected Layer _layer;
    protected string _currentPath;
    protected bool _inChunk;
    protected string _file;
    protected bool _saveZero;
    protected int _zKnitr;
    protected bool _null;
    protected bool _isFinished;
    protected bool _meta;
    /// <summary>
    /// Level reads through this tracker, so it must be assigned before Level is read.
    /// </summary>
    protected LevelTracker _levelTracker;
    protected ConverterOptions _options;
    protected int _pos1PreExpression;
    protected int _pos1PreFragment;
    protected System.Collections.Generic.List<QueuedExpression> _queuedExpressions;
    protected ConversionContext _context;
    /// <summary>
    /// These four fields have no getter and are reachable only from derived classes.
    /// </summary>
    protected bool _isDirty;
    protected string _footer;
    protected string _errors;
    protected string _header;
    protected bool _isComplete;

    public string CurrentPath
    {
      get { return _currentPath; }
    }

    public string File
    {
      get { return _file; }
    }

    public string Footer
    {
      get { return _footer; }
    }

    public bool InChunk
    {
      get { return _inChunk; }
    }

    public Layer Layer
    {
      get { return _layer; }
    }

    public int Level
    {
      get { return _levelTracker.Level; }
    }

    public bool Meta
    {
      get { return _meta; }
    }

    public bool IsNull
    {
      get { return _null; }
    }

    public ConverterOptions Options
    {
      get { return _options; }
    }

    public int Pos1PreExpression
    {
      get { return _pos1PreExpression; }
    }

    public int Pos1PreFragment
    {
      get { return _pos1PreFragment; }
    }

    public System.Collections.Generic.List<QueuedExpression> QueuedExpressions
    {
      // Returns the list object itself, so callers can add or remove queued items.
      get { return _queuedExpressions; }
    }

    public bool SaveZero
    {
      get { return _saveZero; }
    }

    public int ZKnitr
    {
      get { return _zKnitr; }
    }

    public bool IsFinished
    {
      get { return _isFinished; }
    }

    /// <summary>
    /// Assigns nothing, so reference fields start null, bools false and ints zero until a subclass
    /// sets them.
    /// </summary>
    public ConversionState()
    {
    }


}
