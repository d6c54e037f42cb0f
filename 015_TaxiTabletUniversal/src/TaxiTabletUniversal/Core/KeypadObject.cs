/*
 * Models one keypad button (label, colour, click action and a bindable enabled flag) and builds
 * ordered lists of such buttons that edit a value through caller-supplied getter and setter
 * delegates. Each factory wraps digit, character, backspace and clear behaviour in closures, so
 * the button list holds no copy of the value; every click reads the current value through the
 * getter, works out the next one, and writes it back through the setter. Numeric keypads shift
 * digits in from the right, letting a decimal grow from its last place, and reject input past a
 * maximum. Text keypads append characters up to a length limit.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public class KeypadObject : MvvmCross.ViewModels.MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Unlike IsEnabled, these auto-properties raise no change notification when assigned.
        /// </summary>
        public Color ButtonForegroundColor { get; set; } = BaseViewModel.Color_DefaultButton;
        public string ButtonText { get; set; }
        public Action ClickAction { get; set; }

        bool _isEnabled = true;
        /// <summary>
        /// SetProperty raises PropertyChanged only when the value really changes, so a bound button
        /// can be enabled or disabled at run time.
        /// </summary>
        public bool IsEnabled { get { return _isEnabled; } set { SetProperty(ref _isEnabled, value); } }

        public KeypadObject(string buttonText, Action clickAction)
        {
            ButtonText = buttonText;
            ClickAction = clickAction;
            // The lambda reads ClickAction when the command runs, not when it is built, so
            // assigning ClickAction later changes what the button does; a null action makes the
            // click do nothing.
            ClickCommand = new MvxCommand(() => { ClickAction?.Invoke(); });
        }

        public KeypadObject(string buttonText, Action clickAction, Color buttonForegroundColor) : this(buttonText, clickAction)
        {
            ButtonForegroundColor = buttonForegroundColor;
        }

        /// <summary>
        /// Init-only, so the command created in the constructor cannot be replaced afterwards.
        /// </summary>
        public ICommand ClickCommand { get; init; }

        public static void KeypadDigitAction(Func<decimal> getter, Action<decimal> setter, int digit)
        {
            // Number of decimal places is taken from the city fleet settings; with 2 places the
            // divisor is 100.
            var divisor = Convert.ToDecimal(Math.Pow(10, AppState.CityFleetSettings.CurrencyFieldsDecimalDigits));

            // Shifts every digit one place left and drops the new digit into the last decimal
            // place: with 2 places, 1.23 and digit 4 give 12.30 + 0.04 = 12.34.
            var newValue = getter.Invoke() * 10 + digit / divisor;
            // A digit that would push the value over the configured maximum is ignored and the
            // value stays as it was.
            if (newValue <= AppState.CityFleetSettings.CurrencyFieldsMaximum)
            {
                setter.Invoke(newValue);
            }
        }

        public static void KeypadBackspaceAction(Func<decimal> getter, Action<decimal> setter)
        {
            var divisor = Convert.ToDecimal(Math.Pow(10, AppState.CityFleetSettings.CurrencyFieldsDecimalDigits));

            // Get the multiplier (the reciprocal of the divisor) to perform the sysmetric operations of truncating the decimal
            // precision and shifting the decimal digits
            var multiplier = divisor / 10;
            // Reverses a digit entry by dropping the last decimal place and shifting right: with 2
            // places the multiplier is 10, so 12.34 becomes Truncate(123.4) = 123, then 123 / 100
            // = 1.23.
            setter.Invoke((decimal.Truncate(getter.Invoke() * multiplier)) / divisor);
        }

        public static void KeypadClearAction(Action<decimal> setter)
        {
            setter.Invoke(0);
        }

        /// <summary>
        /// Integer counterpart: the typed digit becomes the new units digit.
        /// </summary>
        public static void KeypadDigitAction(Func<int> getter, Action<int> setter, int digit, int maxValue = int.MaxValue)
        {
            var currentValue = getter.Invoke();
            var newValue = currentValue * 10 + digit;

            // Tests against the limit without computing the product first: with maxValue 999 and
            // digit 9, (999 - 9) / 10 = 99, so 99 may grow to 999 but 100 may not.
            if (digit <= maxValue && currentValue <= (maxValue - digit) / 10)
            {
                setter.Invoke(newValue);
            }
        }

        public static void KeypadBackspaceAction(Func<int> getter, Action<int> setter)
        {
            // Integer division drops the units digit, so 123 becomes 12 and 0 stays 0.
            setter.Invoke(Convert.ToInt32(getter.Invoke() / 10));
        }

        public static void KeypadClearAction(Action<int> setter)
        {
            setter.Invoke(0);
        }

        /// <summary>
        /// Buttons come out in the order 1 to 9, backspace, 0, clear, from the array builder below.
        /// </summary>
        public static List<KeypadObject> CreateIntegerKeypad(Func<int> getter, Action<int> setter, int maxValue = int.MaxValue)
        {
            var backspace = new KeypadObject("⇦", () => { KeypadBackspaceAction(getter, setter); }, BaseViewModel.Color_DefaultButton);
            var clearAll = new KeypadObject(AppState.Language.CLR, () => { KeypadClearAction(setter); }, BaseViewModel.Color_DefaultButton);

            return CreateIntegerKeypadArray(i => KeypadDigitAction(getter, setter, i, maxValue), backspace, clearAll);
        }

        /// <summary>
        /// Works on the digit text itself, so leading zeros are kept and no maximum or length limit
        /// is applied.
        /// </summary>
        public static List<KeypadObject> CreateIntegerKeypad(Func<string> getter, Action<string> setter)
        {
            var backspace = new KeypadObject("⇦", () => {
                var currentString = getter();
                if (!String.IsNullOrEmpty(currentString))
                {
                    setter(currentString.Remove(currentString.Length - 1));
                }
            }, BaseViewModel.Color_DefaultButton);
            var clearAll = new KeypadObject(AppState.Language.CLR, () => { setter(""); }, BaseViewModel.Color_DefaultButton);

            // Concatenating onto a null string gives just the digit, so a null starting value
            // still accepts input.
            return CreateIntegerKeypadArray(digit => { setter(getter() + digit.ToString()); }, backspace, clearAll);
        }

        public static List<KeypadObject> CreateCurrencyKeypad(Func<int> getter, Action<int> setter, int maxValue = 214748364)
        {
            // 214748364 is int.MaxValue divided by ten, so any value this keypad stores can be
            // multiplied by ten and stay within int.
            maxValue = Math.Min(maxValue, 214748364);

            var backspace = new KeypadObject("⇦", () => { setter(getter() / 10); }, BaseViewModel.Color_DefaultButton);
            var clearAll = new KeypadObject(AppState.Language.CLR, () => { setter(0); }, BaseViewModel.Color_DefaultButton);

            return CreateIntegerKeypadArray(digit => {
                var newValue = (getter() * 10) + digit;
                if (newValue <= maxValue)
                {
                    setter(newValue);
                }
            }, backspace, clearAll);
        }

        public static List<KeypadObject> CreateDecimalCurrencyKeypad(Func<decimal> getter, Action<decimal> setter, int decimalPlaces = 2, decimal maxValue = (decimal)int.MaxValue)
        {
            // Same digit shifting as the static decimal actions, but the decimal places and the
            // ceiling come from the parameters instead of the fleet settings.
            var backspace = new Action(() =>
            {
                var divisor = Convert.ToDecimal(Math.Pow(10, decimalPlaces));
                var multiplier = divisor / 10; // Get the multiplier (the reciprocal of the divisor) to perform the sysmetric
                                               // operations of truncating the decimal precision and shifting the decimal digits
                setter((decimal.Truncate(getter() * multiplier)) / divisor);
            });
            var clearAll = new Action(() => { setter(decimal.Zero); });

            return CreateIntegerKeypadArray(digit =>
            {
                var divisor = Convert.ToDecimal(Math.Pow(10, decimalPlaces));
                // With decimalPlaces 2, 5.00 and digit 7 give 50.00 + 0.07 = 50.07; anything above
                // maxValue is ignored.
                var newValue = (getter() * 10) + digit / divisor;
                if (newValue <= maxValue)
                {
                    setter(newValue);
                }
            }, backspace, clearAll);
        }

        /// <summary>
        /// Returns 40 buttons: 1 to 9 and 0, the rows Q to P and A to L, backspace, a row of dash,
        /// Z to M and a space or dot, then clear.
        /// </summary>
        public static List<KeypadObject> CreateAlphaNumericKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, bool useSpaceNotDot = false, int maxLength = 1 * 1024 /* 1K */)
        {
            Action<string> addCharacter = (character) =>
            {
                var currentString = getter();
                // A null current string counts as empty; at maxLength characters further keys are
                // ignored.
                if (currentString is null || currentString.Length < maxLength)
                {
                    setter(currentString + character);
                }
            };

            Action backspace = () =>
            {
                var currentString = getter();
                if (!String.IsNullOrEmpty(currentString))
                {
                    currentString = currentString.Substring(0, currentString.Length - 1);
                    setter(currentString);
                }
            };
            Action clearAll = () => { setter(""); };

            var keypadObjects = new List<KeypadObject>();
            for (var digit = 1; digit <= 9; digit++)
            {
                var digitCopy = digit;  // ensure we capture digit, not the backing variable from the enclosing scope.
                keypadObjects.Add(new KeypadObject(digitCopy.ToString(), () => { addCharacter(digitCopy.ToString()); }));
            }
            keypadObjects.Add(new KeypadObject("0", () => { addCharacter("0"); }));

            var alphabet = new[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "A", "S", "D", "F", "G", "H", "J", "K", "L" };
            var symbols = useSpaceNotDot ? new[] { "-", "Z", "X", "C", "V", "B", "N", "M", " " } : new[] { "-", "Z", "X", "C", "V", "B", "N", "M", "." };
            if (lowercase)
            {
                alphabet = alphabet.Select(x => x.ToLower()).ToArray();
                symbols = symbols.Select(x => x.ToLower()).ToArray();
            }

            // foreach gives each iteration its own variable, so letter can be captured directly,
            // unlike the for loop's digit.
            foreach (var letter in alphabet)
            {
                keypadObjects.Add(new KeypadObject(letter, () => { addCharacter(letter); }));
            }

            keypadObjects.Add(new KeypadObject("⇦", backspace, BaseViewModel.Color_DefaultButton));

            foreach (var letter in symbols)
            {
                keypadObjects.Add(new KeypadObject(letter, () => { addCharacter(letter); }));
            }

            keypadObjects.Add(new KeypadObject(AppState.Language.CLR, clearAll, BaseViewModel.Color_DefaultButton));

            return keypadObjects;
        }

        /// <summary>
        /// Returns 44 buttons: 1 to 9, 0, one blank-labelled button, the 31 letters and symbols,
        /// then backspace and clear last.
        /// </summary>
        public static List<KeypadObject> CreateEmailKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, int maxLength = 1 * 1024 /* 1K */)
        {
            Action<string> addCharacter = (character) =>
            {
                var currentString = getter();
                if (currentString is null || currentString.Length < maxLength)
                {
                    setter(currentString + character);
                }
            };

            Action backspace = () =>
            {
                var currentString = getter();
                if (!String.IsNullOrEmpty(currentString))
                {
                    currentString = currentString.Substring(0, currentString.Length - 1);
                    setter(currentString);
                }
            };
            Action clearAll = () => { setter(""); };

            var keypadObjects = new List<KeypadObject>();
            for (var digit = 1; digit <= 9; digit++)
            {
                var digitCopy = digit;  // ensure we capture digit, not the backing variable from the enclosing scope.
                keypadObjects.Add(new KeypadObject(digitCopy.ToString(), () => { addCharacter(digitCopy.ToString()); }));
            }
            keypadObjects.Add(new KeypadObject("0", () => { addCharacter("0"); }));
            // Appends an empty string, so the text keeps its content; the button still takes a
            // place in the list and shifts the later keys by one.
            keypadObjects.Add(new KeypadObject("", () => { addCharacter(""); }));

            var alphabet = new[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "_", "A", "S", "D", "F", "G", "H", "J", "K", "L", "+", "-", "Z", "X", "C", "V", "B", "N", "M", ".", "@" };
            if (lowercase)
            {
                alphabet = alphabet.Select(x => x.ToLower()).ToArray();
            }

            foreach (var letter in alphabet)
            {
                keypadObjects.Add(new KeypadObject(letter, () => { addCharacter(letter); }));
            }

            keypadObjects.Add(new KeypadObject("⇦", backspace, BaseViewModel.Color_DefaultButton));
            keypadObjects.Add(new KeypadObject(AppState.Language.CLR, clearAll, BaseViewModel.Color_DefaultButton));

            return keypadObjects;
        }

        /// <summary>
        /// Returns only character keys in the fixed order of the array below, with no backspace or
        /// clear button, so removing text has to be done elsewhere.
        /// </summary>
        public static List<KeypadObject> CreatePhoneAndEmailKeypad(Func<string> getter, Action<string> setter, bool lowercase = false, int maxLength = 1 * 1024 /* 1K */)
        {
            Action<string> addCharacter = (character) =>
            {
                var currentString = getter();
                // The limit is checked against the length before appending, and the .COM key
                // appends four characters in one click.
                if (currentString is null || currentString.Length < maxLength)
                {
                    setter(currentString + character);
                }
            };

            var keypadObjects = new List<KeypadObject>();
            var alphabet = new[] { "1", "2", "3", "!", "#", "$", "%", "^", "&", "*", "-", "+", "=", "4", "5", "6", "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "7", "8", "9", "A", "S", "D", "F", "G", "H", "J", "K", "L", "_", "'", "0", "/", "Z", "X", "C", "V", "B", "N", "M", ".", "@", ".COM" };
            if (lowercase)
            {
                alphabet = alphabet.Select(x => x.ToLower()).ToArray();
            }

            foreach (var letter in alphabet)
            {
                keypadObjects.Add(new KeypadObject(letter, () => { addCharacter(letter); }));
            }

            return keypadObjects;
        }

        /// <summary>
        /// Wraps plain backspace and clear actions in buttons, then uses the params overload so the
        /// layout matches the other numeric keypads.
        /// </summary>
        public static List<KeypadObject> CreateIntegerKeypadArray(Action<int> digitAction, Action backspaceAction, Action clearAction)
        {
            return CreateIntegerKeypadArray(digitAction, new KeypadObject("⇦", backspaceAction, BaseViewModel.Color_DefaultButton), new KeypadObject(AppState.Language.CLR, clearAction, BaseViewModel.Color_DefaultButton));
        }

        public static List<KeypadObject> CreateIntegerKeypadArray(Action<int> digitAction, params KeypadObject[] controlButtons)
        {
            var keypadObjects = new List<KeypadObject>();
            for (var digit = 1; digit <= 9; digit++)
            {
                var digitCopy = digit;  // ensure we capture digit, not the backing variable from the enclosing scope.
                keypadObjects.Add(new KeypadObject(digitCopy.ToString(), () => digitAction(digitCopy)));
            }
            // The first control button sits before 0 and any others follow it; with backspace and
            // clear the order is 1 to 9, backspace, 0, clear, and with none it is just 1 to 9, 0.
            if (controlButtons.Length > 0)
            {
                keypadObjects.Add(controlButtons[0]);
            }
            keypadObjects.Add(new KeypadObject("0", () => digitAction(0)));
            foreach (var controlButton in controlButtons.Skip(1))
            {
                keypadObjects.Add(controlButton);
            }

            return keypadObjects;
        }
    }
}
