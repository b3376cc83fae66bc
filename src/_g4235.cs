using System;

internal static class _g4235
{
    public static void Copyright_LorriVik_g666(_g3859 _conversionRunner)
    {
        _g2890._g2903 = true;

        try
        {
            _g3864._g3868(_conversionRunner._g3862);

            String result;
            _g3834._g3835._g108.Copyright_LorriVik_g256(out result);
            // A non-empty out string is shown before the run starts, and an empty one is skipped.
            if (result.Length > 0)
                Copyright_LorriVik_g2911._g2912(result);

            _g672._g677();
            System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(_conversionRunner._g3830);
            task.Start();
            // Polling every 10 ms while pumping pending messages keeps the window responsive, but
            // the caller stays blocked until the task completes.
            while (!task.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // An exception thrown by the conversion reaches the caller instead of staying in the task.
            task.GetAwaiter().GetResult();
        }
        finally
        {
            // Cleared in finally so an exception from the preparatory calls, the task setup or the
            // message loop never leaves the busy flag set, which would block every later conversion.
            _g2890._g2903 = false;
        }
    }

    public static void Copyright_LorriVik_g4236(bool displayResult, Sample sample)
    {
        // Pumped messages can call back in here during a run, and this check keeps a second run
        // from starting.
        if (_g2890._g2903)
            return;

        String sourceCode, language;

        Samples.GetSourceAndTarget(sample, out sourceCode, out language);

        Copyright_LorriVik_g891._g53();

        // The flag stays true for the whole run and is reset in finally even when the conversion
        // throws.
        _g83._g87 = true;

        try
        {
            _g3859 runner = new _g3859(sourceCode, true, "");

            Copyright_LorriVik_g666(runner);

            String convertedSource = runner._g3863;

            if (displayResult)
            {
            _g2890._g2894._g1724 = sourceCode;
            _g2890._g2894._g1677(convertedSource);
            }
        }
        finally
        {
            _g83._g87 = false;
        }
    }

    public static void _g4239(String sourceCode, String converter, String converterOptions, bool displayDeadCodeMessage)
    {
        if (_g2890._g2903)
            return;

        // Whitespace-only input counts as empty, so for "  \n" Trim leaves length 0 and nothing is
        // converted.
        if (sourceCode.Trim().Length == 0)
        {
            if (displayDeadCodeMessage)
            {
                Copyright_LorriVik_g2911._g2912("Enter some " + App._g75 + " code to convert.");
                _g2890._g2894._g1707();
            }

            return;
        }

        _g2890._g2894._g1648 = false;
        try
        {
            String convertedSource, info;
            bool success;

            Copyright_LorriVik_g356._g358(sourceCode, converter, converterOptions, Copyright_LorriVik_g666, out convertedSource, out info, out success);

            if (success)
                _g2890._g2894._g1793();

            if (info.Length > 0 && displayDeadCodeMessage)
                Copyright_LorriVik_g2911._g2912(_g2890._g2894, info);

            // An empty result sets _g1725 to "" instead of calling _g1677.
            if (convertedSource.Length > 0)
                _g2890._g2894._g1677(convertedSource);
            else
                _g2890._g2894._g1725 = "";

            if (_g83.Copyright_LorriVik_g86)
                Copyright_LorriVik_g2911._g2917();
        }
        finally
        {
            _g2890._g2894._g1648 = true;
        }
    }
}
