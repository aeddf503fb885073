/*
 * Holds static state shared by one calculation run: the simulation parameters, the UI interface,
 * the API flag and an optional logging sink. Init must run before any calculation reads
 * SimParameters. Init also switches logging off, so InitLogging has to be called after Init for
 * messages to be written. Log prefixes each message with the logger id, a local timestamp and a
 * running message number, and does nothing while no callback is set.
 */
using QuareTix.DiwaCalculations.Properties;
using System;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Einstellungen und Logging, wird nur benutzt für die Berechnung.
    /// </summary>
    static class CalculationPreferences
    {
        #region Static Members

        #region Properties
        internal static SimulationParameters SimParameters
        {
            get;
            private set;
        }

        internal static IBerechnungenUI BerechnungenUI
        {
            get;
            private set;
        }

        internal static bool IsApi
        {
            get;
            private set;
        }

        #endregion

        #region Init
        internal static void Init(SimulationParameters simParameters, IBerechnungenUI berechnungenUI, bool isApi)
        {
            SimParameters = simParameters;
            BerechnungenUI = berechnungenUI;

            IsApi = isApi;

            // Dropping the callback here silences any logger from a previous run until InitLogging
            // is called again.
            _loggingCallback = null;
        }

        internal static void InitLogging(Action<string> callback, string id)
        {
            _loggingCallback = callback;
            _loggerId = id;
            // Message numbering restarts at 1 with every InitLogging call.
            _messageId = 1;
        }
        #endregion

        #region Logging

        private static Action<string> _loggingCallback;
        private static string _loggerId;
        private static int _messageId;

        internal static void Log(string sender, string message)
        {
            if (_loggingCallback == null)
            {
                return;
            }

            // The counter advances only after the callback returns, so messages of one logger id
            // are numbered consecutively.
            _loggingCallback($"ID {_loggerId} - {DateTime.Now:yyyy-MM-dd hh:mm:ss.fffffff} (#{_messageId}) - {sender} : {message}");

            _messageId++;
        }
        #endregion

        #endregion
    }
}
