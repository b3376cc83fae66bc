/*
 * Models negated conditions for generated code. Each NegCircumExpr keeps a base condition, an
 * optional prefix and a list of extra conditions, and rebuilds its Text whenever a conjunction or
 * negation is added. Operators come from App.TargetIsVb, read on every call. NegationExpr keeps
 * these entries in a stack and deep-clones it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds a stack of negated conditions whose text joins clauses with the target language's "and"
/// operator, chosen by App.TargetIsVb ("AndAlso"/"Not" when set, "&amp;&amp;"/"!" otherwise).
/// </summary>
sealed class NegationExpr
{
    private Stack<NegCircumExpr> _expressions = new Stack<NegCircumExpr>();

    public NegationExpr Clone
    {
        get
        {
            // MemberwiseClone shares the stack reference, so the stack is reassigned next, with
            // each entry copied through its own Clone.
            var copy = (NegationExpr)this.MemberwiseClone();
            copy._expressions = CollectionCopy.Copy(this._expressions, c => c.Clone);
            return copy;
        }
    }

    private sealed class NegCircumExpr
    {
        private readonly string _prefix = "";
        private string _condition = "";
        private List<string> _additionalConditions = new List<string>();

        public string Text { get; private set; }

        /// <summary>
        /// Text starts as the bare condition or as prefix plus condition: for prefix "a" and
        /// condition "b" with C-style output it is "a &amp;&amp; b". A null prefix throws at the
        /// Length check.
        /// </summary>
        public NegCircumExpr(string condition, string prefix)
        {
            _condition = condition;
            _prefix = prefix;
            if (_prefix.Length == 0)
                Text = _condition;
            else if (App.TargetIsVb)
                Text = _prefix + " AndAlso " + _condition;
            else
                Text = _prefix + " && " + _condition;
        }

        public NegCircumExpr Clone
        {
            get
            {
                var copy = (NegCircumExpr)this.MemberwiseClone();
                // The shallow copy would share the extra-condition list, so the list is reassigned
                // to the result of CollectionCopy.Copy.
                copy._additionalConditions = CollectionCopy.Copy<string>(this._additionalConditions, null);
                return copy;
            }
        }

        /// <summary>
        /// Text is built from NegatedText before the new condition joins the list, so only earlier
        /// extras are negated. For base "x", adding "y" gives "! x &amp;&amp; y", and then adding
        /// "z" gives "! x &amp;&amp; ! y &amp;&amp; z".
        /// </summary>
        public void AddConjunction(string condition)
        {
            string Operator;
            if (App.TargetIsVb)
                Operator = "AndAlso";
            else
                Operator = "&&";
            if (_prefix.Length == 0)
            {
                // Without a prefix, the new condition is parenthesized when it contains the
                // character Module1.alj. With a prefix, any space triggers the parentheses
                // instead.
                if (condition.IndexOf((char)Module1.alj) > -1)
                    Text = NegatedText + " " + Operator + " (" + condition + ")";
                else
                    Text = NegatedText + " " + Operator + " " + condition;
            }
            else
            {
                if (condition.IndexOf(' ') > -1)
                    Text = _prefix + " " + Operator + " " + NegatedText + " " + Operator + " (" + condition + ")";
                else
                    Text = _prefix + " " + Operator + " " + NegatedText + " " + Operator + " " + condition;
            }
            _additionalConditions.Add(condition);
        }

        public void AddNegation()
        {
            // Negates the base and all extra conditions, so after "x" and "y" Text becomes "! x &&
            // ! y"; any prefix stays unnegated in front.
            if (_prefix.Length == 0)
                Text = NegatedText;
            else
            {
                string Operator;
                if (App.TargetIsVb)
                    Operator = "AndAlso";
                else
                    Operator = "&&";
                Text = _prefix + " " + Operator + " " + NegatedText;
            }
        }

        private string NegatedText
        {
            get
            {
                string Operator;
                string notOperator;
                if (App.TargetIsVb)
                {
                    Operator = "AndAlso";
                    notOperator = "Not";
                }
                else
                {
                    Operator = "&&";
                    notOperator = "!";
                }
                string returnString;
                // The base condition is parenthesized when it contains the character Module1.alk,
                // while each extra condition is parenthesized when it contains a space.
                if (_condition.IndexOf((char)Module1.alk) > -1)
                    returnString = notOperator + " (" + _condition + ")";
                else
                    returnString = notOperator + " " + _condition;
                foreach (var item in _additionalConditions)
                {
                    var value = item;
                    if (value.IndexOf(' ') > -1)
                        returnString += " " + Operator + " " + notOperator + " (" + value + ")";
                    else
                        returnString += " " + Operator + " " + notOperator + " " + value;
                }
                return returnString;
            }
        }
    }
}
