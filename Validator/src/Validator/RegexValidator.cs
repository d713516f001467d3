using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Validator
{
    public class RegexValidator: BaseValidator
    {
        private string _pattern;

        /// <summary>
        /// Регулярное выражение для проверки
        /// </summary>
        public string Expression
        {
            // Pattern set at design time or in code; the setter compiles it at once.
            get => _pattern;
            set
            {
                _pattern = value;
                // The parameterless base constructor creates no regex, so the pattern used by
                // validation comes only from this setter. A null pattern makes the Regex
                // constructor throw.
                _regex = new Regex(_pattern);
            }
        }
    }

    public class MailValidator : BaseValidator
    {
        /// <summary>
        /// Accepts lowercase local parts and domain labels, ending in a listed or any two- or
        /// three-letter top-level domain.
        /// </summary>
        public MailValidator()
            : base(@"^[a-z0-9+_-]+(?:\.[a-z0-9+_-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+(?:aero|asia|biz|cat|com|coop|edu|gov|info|jobs|mil|mobi|domain|museum|name|net|org|pro|root|tel|travel|gov|edu|mil|int|[a-zA-Z]{3}|[a-zA-Z]{2})\b$")
        {
        }
    }

    public class HTTPValidator : BaseValidator
    {
        /// <summary>
        /// Requires http or https, dotted host labels, a colon with a numeric port, and an optional
        /// path.
        /// </summary>
        public HTTPValidator() : 
            base(@"^http(s)?://([\w-]+\.)+[\w-]+?:[\d]+(/[\w- ./?%&=]*)?$")
        {
        }
    }

    public class RequireFieldValidator : BaseValidator
    {
        /// <summary>
        /// Any non-empty text passes the regex; with the Check style, empty text passes before the
        /// regex runs.
        /// </summary>
        public RequireFieldValidator()
            : base(@".+")
        {
        }
    }

    public class DigitValidator : BaseValidator
    {
        public DigitValidator()
            : base(@"^[0-9]+$")
        {
        }
    }

    public class LiteralValidator : BaseValidator
    {
        public LiteralValidator()
            : base(@"^\D+$")
        {
        }
    }

    public class PassportValidator : BaseValidator
    {
        private bool _isUkrainian = true;
        /// <summary>
        /// Default pattern: two letters from the listed uppercase Cyrillic set followed by six
        /// digits, e.g. two letters then "123456".
        /// </summary>
        public PassportValidator()
            : base(@"^[ЙЦУКЕНГШЩЗХЇФІВАПРОЛДЖЄЯЧСМИТЬБЮ]{2}[0-9]{6}$")
        {
        }

        /// <summary>
        /// Является ли украинским
        /// </summary>
        [Browsable(true)]
        public bool IsUkrainian
        {
            get => _isUkrainian;
            set
            {
                _isUkrainian = value;
                // Switching off allows 4 to 20 word characters instead of the letter-and-digit
                // form.
                _regex = new Regex(_isUkrainian ? @"^[ЙЦУКЕНГШЩЗХЇФІВАПРОЛДЖЄЯЧСМИТЬБЮ]{2}[0-9]{6}$" : @"^\w{4,20}$");
            }
        }
    }

    public class PhoneValidator : BaseValidator
    {
        public PhoneValidator()
            : base(@".+")
        {

        }

        protected override bool ExtraCheck(string text)
        {
            // The cast requires the bound control to be a MaskedTextBox. Empty text short-circuits
            // to true before the cast.
            return text.Length == 0 || ((MaskedTextBox)ValidateControl).MaskCompleted;
        }
    }

    public class ZipCodeValidator : BaseValidator
    {
        private bool _isUkrainian;
        public ZipCodeValidator()
            : base(@"^.{3,10}$")
        {
        }

        [Browsable(true)]
        public bool IsUkrainian
        {
            get => _isUkrainian;
            set
            {
                _isUkrainian = value;
                // Default (false) allows any 3 to 10 characters; true requires exactly five
                // digits.
                _regex = new Regex(_isUkrainian ? @"^\d{5}$" : @"^.{3,10}$");
            }
        }
    }

    public class NameValidator : BaseValidator
    {
        /// <summary>
        /// The base receives an empty pattern, which is replaced at once by the character-class
        /// pattern built from the languages and extra characters.
        /// </summary>
        public NameValidator(string extraCharacters = "")
            : base("")
        {
            _extraCharacters = extraCharacters;
            _regex = new Regex(Expression);
        }

        string _extraCharacters;

        /// <summary>
        /// Concatenates the alphabets of every selected language into one character class. With no
        /// flags set it falls back to \S, any non-whitespace character.
        /// </summary>
        private string AllowedLetters
        {
            get
            {
                var sb = new StringBuilder();
                if (AllowedLanguages.HasFlag(Language.Ukraininan))
                {
                    sb.Append("АаБбВвГгҐґДдЕеЄєЖжЗзИиІіЇїЙйКкЛлМмНнОоПпРрСсТтУуФфХхЦцЧчШшЩщЬьЮюЯя");
                }
                if (AllowedLanguages.HasFlag(Language.Russian))
                {
                    sb.Append("АаБбВвГгДдЕеЁёЖжЗзИиЙйКкЛлМмНнОоПпРрСсТтУуФфХхЦцЧчШшЩщЪъЫыЬьЭэЮюЯя");
                }
                if (AllowedLanguages.HasFlag(Language.English))
                {
                    sb.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
                }
                if (sb.Length == 0)
                {
                    sb.Append(@"\S");
                }
                return sb.ToString();

            }
        }

        /// <summary>
        /// Example: PersonNameValidator with English gives ^[A-Za-z letters plus space, hyphen and
        /// apostrophe]+$, so "Anne-Marie" matches and "Anne2" does not.
        /// </summary>
        private string Expression => @"^[" + AllowedLetters + _extraCharacters + "]+$";

        [Flags]
        public enum Language
        {
            /// <summary>
            /// Any is zero, so HasFlag never matches it and AllowedLetters falls back to \S.
            /// </summary>
            Any = 0,
            Ukraininan = 1,
            Russian = 2,
            English = 4
        }

        Language _languages;
        [Browsable(true)]
        public Language AllowedLanguages
        {
            get => _languages;
            set
            {
                _languages = value;
                // The regex is rebuilt on each assignment, so extra characters from the
                // constructor stay in force.
                _regex = new Regex(Expression);
            }
        }

        public string LanguageFilter
        {
            set
            {
                var languages = Language.Any;
                if (!string.IsNullOrEmpty(value))
                {
                    // Tokens are compared exactly, e.g. "UA,EN" selects Ukrainian and English,
                    // while " EN" with a space or unknown codes are ignored. Null or empty gives
                    // Any.
                    var filter = value.Split(',');
                    foreach (var language in filter)
                    {
                        if (language == "UA")
                        {
                            languages |= Language.Ukraininan;
                        }
                        else if (language == "RU")
                        {
                            languages |= Language.Russian;
                        }
                        else if (language == "EN")
                        {
                            languages |= Language.English;
                        }
                    }
                }
                AllowedLanguages = languages;
            }
        }

        /// <summary>
        /// Tests one character against the whole pattern, so it passes only if that character alone
        /// forms a valid name.
        /// </summary>
        public bool IsAllowedCharacter(char c) => _regex.IsMatch(new string(c, 1));
    }

    public class OrgNameValidator : NameValidator
    {
        /// <summary>
        /// Extra characters are inserted inside the character class, hence escaped hyphen and
        /// doubled quote.
        /// </summary>
        public OrgNameValidator()
            : base(@"0-9 ()№.,\-""'")
        {
        }
    }

    public class PersonNameValidator : NameValidator
    {
        public PersonNameValidator()
            : base(@" \-' ")
        {
        }
    }

    public class StreetValidator : NameValidator
    {
        public StreetValidator()
            : base(@"0-9 .,\/\-""'")
        {
        }
    }

    public class LoginValidator : NameValidator
    {
        public LoginValidator()
            : base(@"0-9.\-_")
        {
        }
    }

    public class HouseValidator : NameValidator
    {
        public HouseValidator()
            : base(@"0-9 \/")
            { }
    }

    public class MaskedControlValidator : BaseValidator
    {
        public MaskedControlValidator()
            : base(@".+")
        { }

        protected override bool ExtraCheck(string text)
        {
            // Unlike PhoneValidator, there is no empty-text shortcut, so the bound control must be
            // a MaskedTextBox.
            return ((MaskedTextBox)ValidateControl).MaskCompleted;
        }
    }

    public class EdrpouValidator : MaskedControlValidator
    {
        private const int edrpouLength = 8;
        private const int tableLength = 7;
        /// <summary>
        /// Weights the first seven digits by table[i] + add and returns the sum modulo 11.
        /// </summary>
        private static int CalcCheckSum(string text, int[] table, int add = 0)
        {
            int sum = 0;
            for (int i = 0; i < tableLength; ++i)
            {
                int digit = text[i] - '0';
                digit *= table[i] + add;
                sum += digit;
            }
            return sum % 11;
        }

        static int[] table1= new int[] { 1, 2, 3, 4, 5, 6, 7 };
        static int[] table2 = new int[] { 7, 1, 2, 3, 4, 5, 6 };

        /// <summary>
        /// The mask must be complete before the checksum is computed.
        /// </summary>
        protected override bool ExtraCheck(string text) => base.ExtraCheck(text) && IsValidEDRPOU(text);

        public static bool IsValidEDRPOU(string text)
        {
            // Exactly eight characters, all forming a number, are required before any digit is
            // read.
            if (text.Length != edrpouLength)
                return false;
            if (!long.TryParse(text, out long code))
            {
                return false;
            }
            // Codes from 30000000 to 60000000 inclusive use the shifted weight table.
            var table = (code < 30000000 || code > 60000000) ? table1 : table2;
            int checkSum = CalcCheckSum(text, table);

            // A remainder of 10 triggers a second pass with each weight raised by 2; if that is
            // still 10, the check digit must be 0. Example: "30000005" uses table2, 3×7=21, 21 %
            // 11 = 10; the retry gives 3×9=27, 27 % 11 = 5, which matches the last digit. For
            // "12345678", table1 gives 140 % 11 = 8, which matches.
            if (checkSum >= 10)
            {
                checkSum = CalcCheckSum(text, table, 2);
            }
            if (checkSum >= 10)
            {
                checkSum = 0;
            }

            int digit = text[7] - '0';

            return checkSum == digit;
        }
    }

    public sealed class StaticValidator
    {
        private static bool Validator(string Pattern, string Value)
        {
            // A new Regex is built on each call. For DigitValidator, empty text fails because +
            // needs at least one digit.
            Regex regex = new Regex(Pattern);
            return regex.IsMatch(Value);
        }

        public static bool DigitValidator(string Value)
        {
            return Validator(@"^[0-9]+$", Value);
        }
    }
}
