/*
 * Declares a sealed subclass of _g317 holding one string, one integer and sixteen readonly boolean
 * settings, plus one static list shared by every instance.
 */
using System.Collections.Generic;

internal sealed class TemplateCodeWriter : _g317
{
    private readonly string _settingText;
    private readonly bool _setting1;
    private readonly bool _setting2;
    private readonly bool _setting3;
    private readonly int _settingNumber;
    private readonly bool _setting4;
    private readonly bool _setting5;
    private readonly bool _setting6;
    private readonly bool _setting7;
    private readonly bool _setting8;
    private readonly bool _setting9;
    private readonly bool _setting10;
    private readonly bool _setting11;
    private readonly bool _setting12;
    private readonly bool _setting13;
    private readonly bool _setting14;
    private readonly bool _setting15;
    private readonly bool _setting16;
    /// <summary>
    /// Starts with Count 0; readonly fixes only the reference, so Add or Clear on this list still
    /// works and changes it for every instance.
    /// </summary>
    static readonly List<string> _fixedNames = new List<string>( new string[] {
    } );
}
