/*
 * Builds on-screen keypads as ordered lists of KeyPadObject buttons, each pairing a label with an
 * action that reads the current entry through a getter and writes the new one through a setter.
 * The integer, currency and decimal keypads share CreateIntegerKeypadArray for a digit layout with
 * backspace and clear buttons around the 0 key. The alphanumeric and email keypads build their own
 * layouts but follow the same pattern: each key appends a character, subject to a length limit.
 * The caller's getter/setter pair holds the entered value; no button keeps any state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Core
{
    public class KeyPadObject
    {
        public KeyPadObject(string buttonText, Action clickAction)
        {
            this.ButtonText = buttonText;
            this.ClickAction = clickAction;
        }

        public KeyPadObject(string buttonText, Action clickAction, System.Drawing.Color buttonForegroundColor)
            : this(buttonText, clickAction)
        {
            this.ButtonForegroundColor = buttonForegroundColor;
        }

        public string ButtonText { get; set; }
        /// <summary>
        /// Set when the object is constructed, so the two-argument constructor also gets the
        /// default button color.
        /// </summary>
        public System.Drawing.Color ButtonForegroundColor { get; set; } = BaseViewModel.Color_DefaultButton;
        public Action ClickAction { get; set; }

        public System.Windows.Input.ICommand ClickCommand
        {
            get
            {
                // A new command is created on every read; the null-conditional call makes a button
                // with no ClickAction do nothing when pressed.
                return new MvvmCross.Commands.MvxCommand(() => this.ClickAction?.Invoke());
            }
        }

        /// <summary>
        /// Builds the value by decimal shifting: a digit gives value*10+digit, and backspace drops
        /// the last digit by integer division, e.g. 1234 becomes 123.
        /// </summary>
        public static List<KeyPadObject> CreateIntegerKeypad(Func<int> getter, Action<int> setter, int maxValue = int.MaxValue)
        {
            var backButton = new KeyPadObject("⇦", () => setter(Convert.ToInt32(getter() / 10)), BaseViewModel.Color_DefaultButton);
            var clearButton = new KeyPadObject(AppState.Language.CLR, () => setter(0), BaseViewModel.Color_DefaultButton);

            return CreateIntegerKeypadArray(digit =>
            {
                var currentValue = getter();
                // Checks currentValue*10+digit <= maxValue without computing the product, so it
                // cannot overflow: with maxValue 100 and current 10, digit 0 passes since 10 <=
                // 100/10, while digit 1 fails since 10 > 99/10 = 9.
                if (digit <= maxValue && currentValue <= (maxValue - digit) / 10)
                {
                    setter(currentValue * 10 + digit);
                }
            }, backButton, clearButton);
        }

        /// <summary>
        /// A string variant with no length limit; since concatenating null gives the other operand
        /// alone, a null entry plus digit 7 becomes "7".
        /// </summary>
        public static List<KeyPadObject> CreateIntegerKeypad(Func<string> getter, Action<string> setter)
        {
            var backButton = new KeyPadObject("⇦", () =>
            {
                var currentEntry = getter();
                if (!string.IsNullOrEmpty(currentEntry))
                {
                    setter(currentEntry.Remove(currentEntry.Length - 1));
                }
            }, BaseViewModel.Color_DefaultButton);
            var clearButton = new KeyPadObject(AppState.Language.CLR, () => setter(""), BaseViewModel.Color_DefaultButton);
            // Appends the digit's text, so leading zeros are kept, unlike the int overload where 0
            // then 5 gives 5.
            return CreateIntegerKeypadArray(digit => setter(getter() + digit), backButton, clearButton);
        }

        public static List<KeyPadObject> CreateCurrencyKeypad(Func<int> getter, Action<int> setter, int maxValue = 214748364)
        {
            // Any larger maxValue passed in is lowered to this cap.
            maxValue = Math.Min(maxValue, 214748364);

            var backButton = new KeyPadObject("⇦", () =>
            {
                var currentCents = getter();
                setter(Convert.ToInt32(currentCents / 10));
            }, BaseViewModel.Color_DefaultButton);

            var clearButton = new KeyPadObject(AppState.Language.CLR, () =>
            {
                setter(0);
            }, BaseViewModel.Color_DefaultButton);

            return CreateIntegerKeypadArray(digit =>
            {
                var currentCents = getter();
                // Computed as long so that currentCents*10 cannot overflow int before the
                // comparison; a value over maxValue is dropped and the entry stays as it was.
                var newCents = (long)currentCents * 10 + digit;
                if(newCents <= maxValue)
                {
                    setter((int)newCents);
                }
            }, backButton, clearButton);
        }

        /// <summary>
        /// Each digit shifts the value left one place and enters at the last of decimalPlaces
        /// fractional positions, like a cash register.
        /// </summary>
        public static List<KeyPadObject> CreateDecimalCurrencyKeypad(Func<decimal> getter, Action<decimal> setter, int decimalPlaces = 2, int maxValue = int.MaxValue)
        {
            var backButton = new KeyPadObject("⇦", () =>
            {
                var decimalMultiplier = Convert.ToDecimal(Math.Pow(10, decimalPlaces));
                var backDecimal = decimalMultiplier / 10;
                // With decimalPlaces 2: 12.34 * 10 = 123.4, truncated to 123, divided by 100 gives
                // 1.23, so the last entered digit is removed.
                setter((decimal)Math.Truncate(getter() * backDecimal) / decimalMultiplier);
            }, BaseViewModel.Color_DefaultButton);
            var clearButton = new KeyPadObject(AppState.Language.CLR, () => setter(0), BaseViewModel.Color_DefaultButton);
            return CreateIntegerKeypadArray(digit =>
            {
                var decimalMultiplier = Convert.ToDecimal(Math.Pow(10, decimalPlaces));
                // With decimalPlaces 2: 1.23 * 10 + 5/100 = 12.35; digit / decimalMultiplier is
                // decimal division because decimalMultiplier is decimal.
                var newValue = getter() * 10 + digit / decimalMultiplier;
                if (newValue <= maxValue)
                    setter(newValue);
            }, backButton, clearButton);
        }

        /// <summary>
        /// The list order is digits 1–9 and 0, 19 letters, backspace, nine more keys, clear: 40
        /// buttons in all.
        /// </summary>
        public static List<KeyPadObject> CreateAlphaNumericKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, bool useSpaceNotDot = false, int maxLength = 1024)
        {
            void appendNextCharacter(string character)
            {
                var current = getter();
                // A null entry is treated as empty, so the first key gives just that character; at
                // maxLength further keys are ignored, but backspace and clear still work.
                if (current == null || current.Length < maxLength)
                {
                    setter(current + character);
                }
            }

            var backButton = new KeyPadObject("⇦", () =>
            {
                var currentEntry = getter();
                if (!string.IsNullOrEmpty(currentEntry))
                {
                    currentEntry = currentEntry.Substring(0, currentEntry.Length - 1);
                    setter(currentEntry);
                }
            }, BaseViewModel.Color_DefaultButton);
            var clearButton = new KeyPadObject(AppState.Language.CLR, () => setter(""), BaseViewModel.Color_DefaultButton);

            var ret = new List<KeyPadObject>();
            for (int i = 1; i <= 9; i++)
            {
                // Each iteration gets its own copy; the closures would otherwise share the loop
                // variable i and all see its final value.
                var digit = i.ToString();
                ret.Add(new KeyPadObject(digit.ToString(), () => appendNextCharacter(digit)));
            }
            ret.Add(new KeyPadObject("0", () => appendNextCharacter("0")));

            string[] row2 = new[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "A", "S", "D", "F", "G", "H", "J", "K", "L" };
            // The last key of this row is a space or a dot, depending on useSpaceNotDot.
            string[] row3 = useSpaceNotDot ? new[] { "-", "Z", "X", "C", "V", "B", "N", "M", " " } : new[] { "-", "Z", "X", "C", "V", "B", "N", "M", "." };

            if (lowercase)
            {
                row2 = row2.Select(x => x.ToLower()).ToArray();
                row3 = row3.Select(x => x.ToLower()).ToArray();
            }

            foreach (var letter in row2)
            {
                ret.Add(new KeyPadObject(letter, () => appendNextCharacter(letter)));
            }
            // Added as a new button that calls the backspace action, so it sits between the letter
            // rows; the local backButton itself is never added to the list.
            ret.Add(new KeyPadObject("⇦", () => backButton.ClickAction(), BaseViewModel.Color_DefaultButton));
            foreach (var letter in row3)
            {
                ret.Add(new KeyPadObject(letter, () => appendNextCharacter(letter)));
            }

            // Same wrapping as backspace, placing clear as the final button.
            ret.Add(new KeyPadObject(AppState.Language.CLR, () => clearButton.ClickAction(), BaseViewModel.Color_DefaultButton));
            return ret;
        }

        /// <summary>
        /// The list order is digits 1–9 and 0, one blank key, 31 letters and symbols, backspace,
        /// clear: 44 buttons in all.
        /// </summary>
        public static List<KeyPadObject> CreateEmailKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, int maxLength = 1024)
        {
            void appendNextCharacter(string character)
            {
                var current = getter();
                if (current == null || current.Length < maxLength)
                {
                    setter(current + character);
                }
            }

            var backButton = new KeyPadObject("⇦", () =>
            {
                var currentEntry = getter();
                if (!string.IsNullOrEmpty(currentEntry))
                {
                    currentEntry = currentEntry.Substring(0, currentEntry.Length - 1);
                    setter(currentEntry);
                }
            }, BaseViewModel.Color_DefaultButton);
            var clearButton = new KeyPadObject(AppState.Language.CLR, () => setter(""), BaseViewModel.Color_DefaultButton);

            var ret = new List<KeyPadObject>();
            for (int i = 1; i <= 9; i++)
            {
                var digit = i.ToString();
                ret.Add(new KeyPadObject(digit.ToString(), () => appendNextCharacter(digit)));
            }
            ret.Add(new KeyPadObject("0", () => appendNextCharacter("0")));
            // The blank key appends an empty string, so the text is unchanged, though the setter
            // is still called when the entry is below maxLength.
            ret.Add(new KeyPadObject("", () => appendNextCharacter("")));

            // One combined array, lowercased as a whole when lowercase is set; '@' and '.' become
            // themselves.
            string[] row2 = new[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "_", "A", "S", "D", "F", "G", "H", "J", "K", "L", "+", "-", "Z", "X", "C", "V", "B", "N", "M", ".", "@" };

            if (lowercase)
            {
                row2 = row2.Select(x => x.ToLower()).ToArray();
            }

            foreach (var letter in row2)
            {
                ret.Add(new KeyPadObject(letter, () => appendNextCharacter(letter)));
            }
            ret.Add(new KeyPadObject("⇦", () => backButton.ClickAction(), BaseViewModel.Color_DefaultButton));

            ret.Add(new KeyPadObject(AppState.Language.CLR, () => clearButton.ClickAction(), BaseViewModel.Color_DefaultButton));
            return ret;
        }

        /// <summary>
        /// Wraps the two actions in buttons with the default color, then builds the layout through
        /// the params overload.
        /// </summary>
        public static List<KeyPadObject> CreateIntegerKeypadArray(Action<int> digitAction, Action backspaceAction, Action clearAction)
        {
            return CreateIntegerKeypadArray(digitAction, new KeyPadObject("⇦", backspaceAction, BaseViewModel.Color_DefaultButton),
                new KeyPadObject(AppState.Language.CLR, clearAction, BaseViewModel.Color_DefaultButton));
        }

        /// <summary>
        /// Produces 1–9, then the first control button, then 0, then any remaining control buttons;
        /// with backspace and clear this gives 1–9, backspace, 0, clear (12 buttons).
        /// </summary>
        public static List<KeyPadObject> CreateIntegerKeypadArray(Action<int> digitAction, params KeyPadObject[] controlButtons)
        {
            var ret = new List<KeyPadObject>();
            for (int i = 1; i <= 9; i++)
            {
                // Copied per iteration so each digit button's closure keeps its own value instead
                // of the loop variable.
                var digit = i;
                ret.Add(new KeyPadObject(digit.ToString(), () => digitAction(digit)));
            }
            // With no control buttons the list holds only the ten digits, with 0 last.
            if (controlButtons.Any())
            {
                ret.Add(controlButtons.First());
            }
            ret.Add(new KeyPadObject("0", () => digitAction(0)));
            foreach (var extraButton in controlButtons.Skip(1))
            {
                ret.Add(extraButton);
            }
            return ret;
        }
    }
}
