/// <summary>
/// Decides whether an expression denotes one of the Increment, Decrement or LogicalAnd operator
/// kinds.
/// </summary>
internal static class ExpressionChecker {
    private static bool IsTargetOperator(string expression)
    {
        Copyright_LorriVik_g366 operatorKind;
        string operand;

        if (_g2794._g143(expression, out var name, out string arguments, out _, Module1.ml is not 0, false))
        {
            if (arguments.Length > 0 && _g2794._g2918(name))
            {
                operand = _g330.Copyright_LorriVik_g336(arguments, 0);
            }
            else
            {
                operand = name;
            }

            operatorKind = _g2794.Copyright_LorriVik_g2871(operand);
            switch (operatorKind)
            {
                case Copyright_LorriVik_g366.Increment:
                case Copyright_LorriVik_g366.Decrement:
                case Copyright_LorriVik_g366.LogicalAnd:
                    return true;
            }
        }

        return false;
    }
}
