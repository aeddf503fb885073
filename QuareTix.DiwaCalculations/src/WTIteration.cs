/*
 * Rates a heat exchanger from catalogue data and re-estimates its output for other temperatures.
 * Init derives the primary return temperature from rated power and flow, then k as power divided
 * by the log-mean temperature difference; ChangeTemperatures, which needs Init to have run, keeps
 * k and the mass flow and solves for the new power P by fixed-point iteration.
 */
using System;

namespace QuareTix.DiwaCalculations
{
    class WTIteration
    {
        public double T_VL_prim { get; set; } = 0.0;
        public double T_RL_prim { get; set; } = 0.0;
        public double T_VL_sek { get; set; } = 0.0;
        public double T_RL_sek { get; set; } = 0.0;
        public double P { get; set; } = 0.0;
        public double Vp_prim { get; set; }
        public double k { get; set; }

        /// <summary>
        /// Intermediate terms of the iteration; mp is the primary mass flow set in Init and reused
        /// by ChangeTemperatures.
        /// </summary>
        private double A, B, C, D, mp;

        public void Init(SpeicherLeistungsdaten daten, double T_Kaltwasser)
        {
            T_VL_prim = daten.Heizwassertemperatur.SIValue;
            T_VL_sek = daten.Austrittstemperatur.SIValue;
            T_RL_sek = T_Kaltwasser;
            P = daten.Dauerleistung.SIValue;
            Vp_prim = daten.Heizwasservolumenstrom.SIValue;
            mp = Vp_prim * DiwaKonstanten.Rho;
            T_RL_prim = T_VL_prim - P / (Vp_prim * DiwaKonstanten.Rho) / DiwaKonstanten.Cp;
            // Log-mean of the two terminal temperature differences; equal differences give 0/0 and
            // differences of opposite sign give the logarithm of a negative number, both of which
            // make k NaN.
            double a = (T_RL_prim - T_RL_sek - (T_VL_prim - T_VL_sek)) / Math.Log((T_RL_prim - T_RL_sek) / (T_VL_prim - T_VL_sek));
            k = P / a;
        }

        public void ChangeTemperatures(double T_Austritt, double T_Heizen)
        {
            // Temperatures within 0.001 of the current ones keep the previous P and skip the
            // iteration.
            if (MathHelper.Equal(T_Austritt, T_VL_sek, 0.001) && MathHelper.Equal(T_Heizen, T_VL_prim, 0.001))
            {
                return;
            }
            T_VL_sek = T_Austritt;
            T_VL_prim = T_Heizen;
            A = T_RL_sek - T_VL_sek;
            B = T_RL_sek - T_VL_prim;
            C = T_VL_prim - T_VL_sek;
            D = 4180.0 * mp;
            if (Math.Abs(C) < 0.1) //sonst Division durch 0
            {
                P = Double.NaN;
                return;
            }
            double lastP;
            int counter = 0;
            // Each pass uses the previous P as its estimate and repeats until two successive
            // values differ by at most 100 in P's SI unit. A NaN from the logarithm, or reaching
            // 100 passes, leaves P as NaN, so callers have to check P for NaN.
            do
            {
                lastP = P;
                P = (k * (-lastP / D - A)) / Math.Log((-lastP / D - B) / C);
                if (double.IsNaN(P))
                {
                    return;
                }
                ++counter;
                if (counter == 100)
                {
                    P = double.NaN;
                    return;
                }
            } while (Math.Abs(P - lastP) > 100.0);
        }
    }
}
