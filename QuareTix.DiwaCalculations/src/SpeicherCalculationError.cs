/*
 * Pairs a simulation time in seconds with an error text. An empty or whitespace-only text means no
 * error, and Message then returns a fixed no-error text. When an error did occur, Message puts the
 * time formatted as hours and minutes on its own line before the text.
 */
using System;

namespace QuareTix.DiwaCalculations
{
    class SpeicherCalculationError
    {
        private int _time;
        private string _text;

        public bool Occurred => !string.IsNullOrWhiteSpace(_text);

        public string Message
        {
            get
            {
                if (Occurred)
                    return $"{MathHelper.FormatTime(_time)}{Environment.NewLine}{_text}";
                return "Kein Fehler aufgetreten.";
            }
        }

        public static SpeicherCalculationError NoError = new SpeicherCalculationError(0, string.Empty);

        public SpeicherCalculationError(int time, string message)
        {
            _time = time;
            _text = message;
        }
    }
}
