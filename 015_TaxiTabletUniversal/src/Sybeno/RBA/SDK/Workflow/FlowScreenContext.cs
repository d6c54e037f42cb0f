/*
 * Expands ${type.word} or ${word} placeholders in flow text, using the string resources first and
 * named flow variables second. It also stores those variables and evaluates the true/false tests
 * FlowScreen uses to hide buttons.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowScreenContext
    {
        public FlowScreenContext() {
        }

        public StringResource Strings { get; set;}

        public Dictionary<string, FlowVariable> Variables { get; } = new Dictionary<string, FlowVariable>();

        // ${booklet.RatePrefix} or ${RatePrefix}
        public string Expand(string s)
        {
            if (s == null)
                return "";

            // Placeholders are replaced starting from the last "${", so an inner one resolves
            // first: in "${a${b}}", ${b} is replaced, and then the outer name is looked up with
            // b's value in it. Every "${" needs a following "}".
            for (var pos = s.LastIndexOf("${"); pos >= 0; pos = s.LastIndexOf("${"))
            {
                 var close = s.IndexOf("}", pos);

                 var elements = s.Substring(pos + 2, close - pos - 2).Split('.');

                 var type = "";

                 string word;

                 if (elements.Length == 1)
                 {
                     word = elements[0];
                 }
                 else
                 {
                     type = elements[0];
                     word = elements[1];
                 }

                 // With one segment the word is looked up under the current language code, and
                 // with two the first segment is the type; extra segments are ignored. A variable
                 // is tried only when the string lookup returns null, and if both miss, the
                 // placeholder is removed.
                 var value = Strings.Get(string.IsNullOrEmpty(type) ? Strings.LanguageCode : type, word, null);

                 if (value == null && Variables.TryGetValue(word, out var variable))
                 {
                     value = variable.Value.ToString();
                 }

                 s = s.Substring(0, pos) + value + s.Substring(close + 1);
            }

            return s;
        }

        public void Set(string key, string value)
        {
            if (! Variables.TryGetValue(Expand(key), out var variable))
            {
                variable = new FlowVariable() { Id = key };
                Variables[key] = variable;
            }

            variable.Value = Expand(value);
        }

        public bool IsTrue(string[] test)
        {
            // A one-element test must be "true" or "false" for bool.Parse. A longer test names a
            // variable and a property on it that is read by reflection, and it yields false when
            // either is not found.
            if (test.Length == 1)
            {
                return bool.Parse(test[0]);
            }

            foreach (var v in Variables)
            {
                if (v.Key == test[0])
                {
                    var type = v.Value.GetType();
                    var property = type.GetProperty(test[1]);

                    if (property != null)
                    {
                        return Convert.ToBoolean(property.GetValue(v.Value));
                    }
                }
            }
            return false;
        }
    }
}
