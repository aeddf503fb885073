/*
 * Wraps a single input quantity of the model, storing the value in SI units while the user side
 * sees it converted to the standard unit of its Quantity. The abstract base handles storage,
 * copying, optional min/max clamping with messages to an error logger, and two rounding paths. It
 * leaves conversion, parsing, formatting and the limit tests to three subclasses: floating point
 * values, integer values, and times in seconds entered as hours:minutes:seconds. Limits are kept
 * in SI, and InitMinMaxCheck has to run before the checked setters can report, because it supplies
 * both the logger and the limits.
 */
using System;
using System.Globalization;
using System.Linq;
using QuareTix.Common.UnitConversion;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Abstract base class for model values
    /// </summary>
    public abstract class AbstractModelValue<T> where T : IComparable
    {
        /// <summary>
        /// Always held in SI units; only the UserValue members and the formatting methods convert.
        /// </summary>
        private T _value; //Interner Speicher
        /// <summary>
        /// The value -1 means no width formatting. Each subclass tests for exactly -1.
        /// </summary>
        protected int _width; //Anzahl Stellen vor dem Komma
        protected string _name; //Name des Eingabefeldes
        /// <summary>
        /// Null until InitMinMaxCheck or CopyTo sets it. The checked setter only calls it when
        /// WithMinMaxCheck is true, and InitMinMaxCheck sets both at once.
        /// </summary>
        private IModelErrorLogger _errorHandler;

        #region Abstract methods
        /// <summary>
        /// Convert value from user to SI
        /// </summary>
        protected abstract T ConvertToSI(T value);

        /// <summary>
        /// Convert value from SI to user
        /// </summary>
        protected abstract T ConvertToUser(T value);

        /// <summary>
        /// Wandle Benutzerwert im Text in Wert und tw. Einheit.
        /// </summary>
        /// <param name="formatProvider">Format provider to use for user input</param>
        public abstract bool ConvertFromString(string txt, out T value, IFormatProvider formatProvider=null);

        /// <summary>
        /// Wandle SI-Wert in Wert und ggf. Einheit für den Benutzer.
        /// Wird von ToUserValue() aufgerufen.
        /// </summary>
        protected abstract string ToUserValueInternal(T value, IFormatProvider formatProvider=null);

        public abstract string ToUserValueAndUnit(IFormatProvider formatProvider = null);
        public abstract void ToUserValueAndUnit(out string wert, out string einheit, IFormatProvider formatProvider = null);

        protected abstract bool MinCheckInternal(T value, out string minValueUser, out string actualValueUser);

        protected abstract bool MaxCheckInternal(T value, out string maxValueUser, out string actualValueUser);

        protected abstract T RoundUpUserValue(T value);

        #endregion
        #region Properties
        /// <summary>
        /// If true min and max check will be done
        /// </summary>
        public bool WithMinMaxCheck { get; set; }

        public T MinValue { get; private set; }

        public T MaxValue { get; private set; }

        /// <summary>
        /// Anzahl der Nachkommastellen
        /// </summary>
        public int Precision { get; private set; }
        public Quantity Quantity { get; private set; }
        internal abstract bool Equals(AbstractModelValue<T> value);
        #endregion
        /// <summary>
        /// The initial value is taken as SI and is not checked against any limits. Until
        /// InitMinMaxCheck runs, MinValue and MaxValue hold default(T).
        /// </summary>
        internal AbstractModelValue(string name, Quantity quantity, T value, int prec, int w)
        {
            _name = name;
            Quantity = quantity;
            _value = value;
            Precision = prec;
            _width = w;
            WithMinMaxCheck = false;
            _errorHandler = null;
        }
        /// <summary>
        /// Copies everything except _name, so the target keeps its own field name in error messages
        /// while taking over the value, limits, precision, width and logger.
        /// </summary>
        internal void CopyTo(AbstractModelValue<T>  other)
        {
            other.WithMinMaxCheck = WithMinMaxCheck;
            other._errorHandler = _errorHandler;
            other.Precision = Precision;
            other.MaxValue = MaxValue;
            other.MinValue = MinValue;
            other._value = _value;
            other._width = _width;
            other.Quantity = Quantity;
        }

        /// <summary>
        /// The limits are expected in SI, the same unit as _value, because the checks compare them
        /// directly with the stored value.
        /// </summary>
        internal void InitMinMaxCheck(T minValue, T maxValue, IModelErrorLogger errorHandler)
        {
            _errorHandler = errorHandler;
            WithMinMaxCheck = true;
            MinValue = minValue; //SI
            MaxValue = maxValue;   //SI
        }

        /// <summary>
        /// Converts user-unit limits to SI first, so a limit typed in the display unit matches the
        /// stored SI value.
        /// </summary>
        internal void InitMinMaxCheckUserValue(T minValue, T maxValue, IModelErrorLogger errorHandler)
        {
            InitMinMaxCheck(ConvertToSI(minValue), ConvertToSI(maxValue),errorHandler);
        }

        /// <summary>
        /// Clamps only from above and does not log. Before InitMinMaxCheck, MaxValue is default(T),
        /// so any positive value would become 0.
        /// </summary>
        internal void LimitToMaxValue()
        {
            _value = _value.CompareTo(MaxValue) > 0 ? MaxValue : _value;
        }

        /// <summary>
        /// Round the SI value to the actual user value
        /// </summary>
        /// <param name="value">SI value to round</param>
        private T RoundToUserValue(T value)
        {
            //Schritt 1: Wert aus Datei in SI umrechnen => value
            //Schritt 2: Wert ausgeben                 => txt
            //Schritt 3: Text wieder einlesen            => userValue;
            //Schritt 4: Wieder in SI umrechnen
            string txt = ToUserValueInternal(value);
            // The parse result is ignored. Both calls use the current culture by default, so the
            // text written just before parses back the same way.
            ConvertFromString(txt, out T userValue);
            return ConvertToSI(userValue);
        }

        /// <summary>
        /// Rundet SI-Wert zum nächsthöheren Wert in benuteranzeige
        /// </summary>
        private T RoundUpToUserValue(T value)
        {
            // Unlike RoundToUserValue, this rounds upward in the user unit. With a float value and
            // Precision 2, a user value of 1.231 becomes 1.24 before it is converted back to SI.
            T userValue = ConvertToUser(value);
            userValue=RoundUpUserValue(userValue);
            return ConvertToSI(userValue);
        }

        public T SIValue
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Write-only. The value is stored first, then checked against the minimum and after that
        /// the maximum. A value below the minimum is logged and replaced by MinValue, and a value
        /// above the maximum is logged and replaced by MaxValue. The maximum test only runs when
        /// the minimum passed.
        /// </summary>
        public T SIValueWithChecks
        {
            set
            {
                _value = value;
                if (WithMinMaxCheck && (!MinCheckInternal(value, out string min, out string s)))
                {
                    _errorHandler.ValueMustBeGreaterThanOrEqualTo(s, min, _name);
                    _value = MinValue;
                    return;
                }
                if (WithMinMaxCheck && (!MaxCheckInternal(value, out string max, out string s2)))
                {
                    _errorHandler.ValueMustBeLessThanorEqualTo(s2, max, _name);
                    _value = MaxValue;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Rounds to what the user would see, then applies the checks, so the stored value matches
        /// its displayed text.
        /// </summary>
        public T SIValueRounded {  set => SIValueWithChecks = RoundToUserValue(value);}
        
        public T SIValueRoundedUp { set => SIValueWithChecks = RoundUpToUserValue(value); }

        /// <summary>
        /// Text that cannot be parsed leaves the value unchanged and logs nothing. Parsed text is
        /// converted to SI and goes through the min/max checks.
        /// </summary>
        public void SetUserValue(string txt)
        {
            if (!ConvertFromString(txt, out var value))
                return;
            UserValueWithChecks = value;
        }

        /// <summary>
        /// The plain getter and setter convert units but never check limits.
        /// </summary>
        public T UserValue { get => ConvertToUser(_value); set => _value = ConvertToSI(value); }

        public T UserValueWithChecks { set=>SIValueWithChecks = ConvertToSI(value); }

        public string ToUserValue(IFormatProvider formatProvider = null)
        {
            return ToUserValueInternal(_value, formatProvider);
        }
    }

    /// <summary>
    /// Model value with float type
    /// </summary>
    public class FloatModelValue : AbstractModelValue<double>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal FloatModelValue(string name, Quantity quantity, double value, int prec = 2, int w = -1)
            : base(name, quantity, value, prec, w)
        {
        }

        /// <summary>
        /// Compares the formatted user text, not the numbers. With Precision 2, the values 1.234
        /// and 1.2349 both show as 1.23 and are equal. The result also depends on the current
        /// culture.
        /// </summary>
        internal override bool Equals(AbstractModelValue<double> other)
        {
            return ToUserValue().Equals(other.ToUserValue());
        }

        /// <summary>
        /// A width of 8 and Precision 2 give "{0,8:F2}", which right-aligns the number in 8
        /// characters. Without a width, only the decimal places are fixed.
        /// </summary>
        protected override string ToUserValueInternal(double value, IFormatProvider formatProvider = null)
        {
            string format;
            if (_width == -1)
                format = "{0:F" + Precision + "}";
            else
                format = "{0," + _width + ":F" + Precision + "}";

            // The value is converted to the user unit before formatting. A null provider falls
            // back to the current culture.
            return (string.Format(formatProvider??CultureInfo.CurrentCulture, format, ConvertToUser(value)));
        }

        public override string ToUserValueAndUnit(IFormatProvider formatProvider = null)
        {
            return ToUserValue(formatProvider) + " " + UnitConvert.GetStandardUnit(Quantity).Symbol;
        }

        public override void ToUserValueAndUnit(out string wert, out string einheit, IFormatProvider formatProvider = null)
        {
            wert = ToUserValue(formatProvider);
            einheit = UnitConvert.GetStandardUnit(Quantity).Symbol;
        }

        /// <summary>
        /// NumberStyles.Any also accepts thousands separators, currency symbols, parentheses and
        /// exponents, for example "1.5e3".
        /// </summary>
        public override bool ConvertFromString(string txt, out double value, IFormatProvider formatProvider = null)
        {
            // check also for exponentials: no requirements are set for the string!

            return Double.TryParse(txt, NumberStyles.Any, formatProvider??CultureInfo.CurrentCulture, out value);
        }


        /// <summary>
        /// Both conversion directions use the standard unit of the Quantity, so the user unit
        /// changes whenever that standard changes.
        /// </summary>
        protected override double ConvertToSI(double value)
        {
            return (UnitConvert.ToSIvalue(value, UnitConvert.GetStandardUnit(Quantity)));
        }
        protected override double ConvertToUser(double value)
        {
            return UnitConvert.ToUserValue(value, UnitConvert.GetStandardUnit(Quantity));
        }
        /// <summary>
        /// Both display strings are built even when the check passes. Only the boolean decides
        /// whether SIValueWithChecks clamps.
        /// </summary>
        protected override bool MaxCheckInternal(double actualValue, out string maxValueUser, out string actualValueUser)
        {
            // unit conversion with rounded decimal places
            maxValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(MaxValue, Quantity, Precision);
            actualValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(actualValue, Quantity, Precision);
            return (actualValue <= MaxValue);
        }
        protected override bool MinCheckInternal(double actualValue, out string minValueUser, out string actualValueUser)
        {
            //unit conversion with rounded decimal places
            minValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(MinValue, Quantity, Precision);
            actualValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(actualValue, Quantity, Precision);
            return (actualValue >= MinValue);

        }
        /// <summary>
        /// Scales by 10^Precision, rounds up, and scales back. For Precision 2, 1.231 gives
        /// ceil(123.1) = 124, which is 1.24. Negative values move toward zero, so -1.239 gives
        /// -1.23.
        /// </summary>
        protected override double RoundUpUserValue(double value)
        {
            double v = Math.Pow(10, Precision);
            return Math.Ceiling(value * v) / v;
        }
    }

    /// <summary>
    /// Model value with integer type
    /// </summary>
    public class IntModelValue : AbstractModelValue<int>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal IntModelValue(string name, Quantity quantity, int value, int prec = 2, int w = -1)
            : base(name, quantity, value, prec, w)
        {
        }

        /// <summary>
        /// Compares the stored SI integers exactly, unlike the float version, which compares text.
        /// </summary>
        internal override bool Equals(AbstractModelValue<int> other)
        {
            return SIValue.Equals(other.SIValue);
        }

        /// <summary>
        /// For integers the width is a minimum digit count padded with zeros, so 7 with width 3
        /// gives "007". The format provider is not used here.
        /// </summary>
        protected override string ToUserValueInternal(int value, IFormatProvider formatProvider = null)
        {
            string format;
            if (_width == -1)
                format = "{0:d}";
            else
                format = "{0:d" + _width + "}";
            return (string.Format(format, ConvertToUser(value)));
        }

        public override string ToUserValueAndUnit(IFormatProvider formatProvider = null)
        {
            return ToUserValue() + " " + UnitConvert.GetStandardUnit(Quantity).Symbol;
        }
        public override void ToUserValueAndUnit(out string wert, out string einheit, IFormatProvider formatProvider = null)
        {
            wert = ToUserValue();
            einheit = UnitConvert.GetStandardUnit(Quantity).Symbol;
        }

        /// <summary>
        /// Parses with the current culture and the default integer style. The formatProvider
        /// argument is ignored.
        /// </summary>
        public override bool ConvertFromString(string txt, out int value, IFormatProvider formatProvider = null)
        {


            return Int32.TryParse(txt, out value);


        }


        /// <summary>
        /// Converts through a double and rounds to the nearest integer, so a conversion factor can
        /// lose the fractional part in either direction.
        /// </summary>
        protected override int ConvertToSI(int value)
        {
            return (int)Math.Round(UnitConvert.ToSIvalue(value, UnitConvert.GetStandardUnit(Quantity)));
        }
        protected override int ConvertToUser(int value)
        {
            return (int)Math.Round(UnitConvert.ToUserValue(value, UnitConvert.GetStandardUnit(Quantity)));
        }
        protected override bool MaxCheckInternal(int actualValue, out string maxValueUser, out string actualValueUser)
        {
            // unit conversion with rounded decimal places
            maxValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(MaxValue, Quantity, Precision);
            actualValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(actualValue, Quantity, Precision);
            return (actualValue <= MaxValue);
        }
        protected override bool MinCheckInternal(int actualValue, out string minValueUser, out string actualValueUser)
        {
            //unit conversion with rounded decimal places
            minValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(MinValue, Quantity, Precision);
            actualValueUser = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(actualValue, Quantity, Precision);
            return (actualValue >= MinValue);
        }

        protected override int RoundUpUserValue(int value)
        {
            // Integers have no decimal places, so the user value is already rounded up.
            return value;
        }
    }

    /// <summary>
    /// Model value with time type
    /// </summary>
    public class TimeModelValue : AbstractModelValue<int>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal TimeModelValue(string name, int value)
            : base(name, Quantity.Zeit, value, 0, -1)
        {
        }

        /// <summary>
        /// Compares the stored seconds exactly.
        /// </summary>
        internal override bool Equals(AbstractModelValue<int> other)
        {
            return SIValue.Equals(other.SIValue);
        }

        protected override string ToUserValueInternal(int value, IFormatProvider formatProvider = null)
        {
            
            // Limits the formatting to the value's own seconds. The width and precision set by the
            // constructor are not used.
            return MathHelper.FormatTime(value,false);
        }

        public override string ToUserValueAndUnit(IFormatProvider formatProvider = null)
        {
            return ToUserValue() + " " + UnitConvert.GetStandardUnit(Quantity).Symbol;
        }
        public override void ToUserValueAndUnit(out string wert, out string einheit, IFormatProvider formatProvider = null)
        {
            wert = ToUserValue();
            einheit = UnitConvert.GetStandardUnit(Quantity).Symbol;
        }

        /// <summary>
        /// Accepts one to three colon-separated parts, read as hours, minutes and seconds. "1:30"
        /// gives 5400 seconds, and "1:30:15" gives 5415.
        /// </summary>
        public override bool ConvertFromString(string txt, out int value, IFormatProvider formatProvider = null)
        {
            int vz = 1;
            value = 0;
            // std:min:sec
            var s = txt.Trim();
            // A leading minus sign applies to the whole duration and is removed before splitting,
            // so the parts themselves are parsed without it.
            if (s.StartsWith("-"))
            {
                vz = -1;
                s = s.Substring(1);
            }
            var dur = s.Split(':');
            // Text with more than two colons is rejected before any part is parsed.
            if (!(new[] { 1, 2, 3 }.Contains(dur.Length)))
                return false;
            // An empty hour part counts as zero, so ":45" gives 2700 seconds.
            if (String.IsNullOrWhiteSpace(dur[0].Trim()))
                value = 0;
            else
            {
                if (!Int32.TryParse(dur[0].Trim(), out int std))
                    return false;
                else
                    value = std * 3600;
            }

            if (dur.Length > 1)
            {
                if (!Int32.TryParse(dur[1].Trim(), out int min))
                    return false;
                else
                    value += min * 60;
            }
            if (dur.Length > 2)
            {
                if (!Int32.TryParse(dur[2].Trim(), out int sec))
                    return false;
                else
                    value += sec;
            }

            // The sign is applied last, so "-1:30" gives -5400 rather than -3600 + 1800.
            value *= vz;

            // A wrong number of parts, or a part that cannot be parsed, returns false.
            return true;
        }

        /// <summary>
        /// Time values are already stored in seconds, so the SI and user values are the same
        /// number.
        /// </summary>
        protected override int ConvertToSI(int value)
        {
            return value;
        }
        protected override int ConvertToUser(int value)
        {
            return value;
        }
        /// <summary>
        /// Limit messages for times are formatted as durations, not as numbers with a unit.
        /// </summary>
        protected override bool MaxCheckInternal(int actualValue, out string maxValueUser, out string actualValueUser)
        {
            // unit conversion with rounded decimal places
            maxValueUser = MathHelper.FormatTime(MaxValue,false);
            actualValueUser = MathHelper.FormatTime(actualValue,false);
            return (actualValue <= MaxValue);
        }
        protected override bool MinCheckInternal(int actualValue, out string minValueUser, out string actualValueUser)
        {
            //unit conversion with rounded decimal places
            minValueUser = MathHelper.FormatTime(MinValue,false);
            actualValueUser = MathHelper.FormatTime(actualValue,false);
            return (actualValue >= MinValue);
        }

        protected override int RoundUpUserValue(int value)
        {
            return value;
        }
    }


}
