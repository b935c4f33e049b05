/*
 * Computes moonrise and moonset times for a location near today's date, and the current lunar
 * phase. The constructor calls calcMoonriseMoonset, which runs CheckHours over the end of the
 * previous day, the whole current day and the start of the next. CheckHours samples the moon's
 * position three times, half a day apart, and interpolates it to each hour boundary.
 * FindRiseSetInHour then fits a quadratic to the altitude function to time each crossing and
 * appends it to the moonrise or moonset array. The constructor shifts these times into the
 * location's zone and turns them into strings according to the returned status code. The two phase
 * methods stand apart and work only from the current UTC time.
 */
using System;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// Each instance does all its work in the constructor. The scans run in date order, so index 0
    /// of each result array holds the earliest event found.
    /// </summary>
    public class WCMoonInfo
    {
        /// <summary>
        /// Next free slot in moonrise (and moonset for moonsetCnt). FindRiseSetInHour writes at
        /// that index and then increments it; calcMoonriseMoonset resets both counts to zero.
        /// </summary>
        int moonriseCnt;
        int moonsetCnt;
        /// <summary>
        /// Shared scratch fields: the step methods pass values to each other through these rather
        /// than parameters, so the order of calls matters.
        /// </summary>
        double A, B, C, D, E, F, G, H, J, L, M, N, P, S, T, U, V, W, Z, A0, C0, D0, F0, H0, L0, T0, V0, Z0, C1, D1, F1, H1, K1, P1, R1, V1, Z1, A2, D2, F2, H2, L2, P2, V2, J3, H3, M3, T3, A5, B5, D5, L5, R5, M8, W8;

        /// <summary>
        /// Filled by the constructor: formatted times, an empty string for a missing second event,
        /// or a status text.
        /// </summary>
        public string[] MoonRiseS = new string[2];
        public string[] MoonSetS = new string[2];
        /// <summary>
        /// DateTime.MinValue marks a second event that did not occur, and formatRiseSetTime turns
        /// it into an empty string.
        /// </summary>
        public DateTime[] MoonRiseD = new DateTime[] { DateTime.MinValue, DateTime.MinValue };
        public DateTime[] MoonSetD = new DateTime[] { DateTime.MinValue, DateTime.MinValue };

        /// <summary>
        /// Moon position at three samples half a day apart. Column 0 is right ascension, column 1
        /// declination and column 2 the R5 value; CheckHours fills all of them.
        /// </summary>
        double[,] MA = new double[3, 3];
        /// <summary>
        /// Rise and set times as OLE Automation date values, where the fraction is the time of day;
        /// zero means not found.
        /// </summary>
        double[] moonrise = new double[2];
        double[] moonset = new double[2];

        /// <summary>
        /// Must run before any other step. R1 converts degrees to radians, and K1 is the amount, in
        /// radians, that FindRiseSetInHour advances the sidereal angle per clock hour.
        /// </summary>
        private void SetConstants()
        {
            P1 = 3.14159265;
            P2 = 2 * P1;
            R1 = P1 / 180.0;
            K1 = 15 * R1 * 1.0027379;
        }

        /// <summary>
        /// Evaluates at P the quadratic through F0, F1 and F2 taken at P = 0, 0.5 and 1, writing
        /// the result to F and overwriting A and B. Example: F0 = 0, F1 = 1, F2 = 4 gives A = 1 and
        /// B = 2, and P = 0.25 yields F = 0.25.
        /// </summary>
        private void Interpolate()
        {
            A = F1 - F0;
            B = F2 - F1 - A;
            F = F0 + P * (2 * A + B * (2 * P - 1));
        }

        /// <summary>
        /// Turns T (days counted from Julian day 2451545, before the zone shift is added) into the
        /// sidereal angle T0 in radians. The longitude fraction L5 and the zone fraction Z0 enter
        /// as extra parts of a day, and only the fraction of the day is kept. S is left holding
        /// that fraction.
        /// </summary>
        private void ComputeSiderealTime()
        {
            T0 = T / 36525.0;
            S = 24110.5 + 8640184.813 * T0;
            S = S + 86636.6 * Z0 + 86400.0 * L5;
            S /= 86400.0;
            S -= (int)S;
            T0 = S * 360 * R1;
        }

        private int Sign(double A)
        {
            int functionReturnValue;
            if (A < 0.0)
            {
                functionReturnValue = -1;
            }
            else if (A > 0.0)
            {
                functionReturnValue = 1;
            }
            else
            {
                functionReturnValue = 0;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Tests clock hour C0 to C0 + 1 for a crossing of the threshold. The altitude function is
        /// sin(lat)·sin(dec) + cos(lat)·cos(dec)·cos(hour angle) − Z, with S and C holding sin and
        /// cos of latitude as set by CheckHours. It is evaluated at the start of the hour (V0), the
        /// end (V2) and the midpoint (V1).
        /// </summary>
        private void FindRiseSetInHour(double Dat)
        {
            bool rise = false;
            L0 = T0 + C0 * K1;
            L2 = L0 + K1;
            // When right ascension crosses the 0/2π boundary within the hour, this keeps the end
            // value above the start value so the hour angles stay consistent.
            if (A2 < A0)
            {
                A2 = A2 + 2 * P1;
            }
            H0 = L0 - A0;
            H2 = L2 - A2;
            H1 = (H2 + H0) / 2;
            D1 = (D2 + D0) / 2;
            // V0 is computed here only on the first hour of a scan; on later hours CheckHours
            // carries the previous hour's V2 into V0.
            if (C0 == C1)
            {
                V0 = S * Math.Sin(D0) + C * Math.Cos(D0) * Math.Cos(H0) - Z;
            }
            V2 = S * Math.Sin(D2) + C * Math.Cos(D2) * Math.Cos(H2) - Z;
            if (Math.Sign(V0) == Math.Sign(V2))
            {
                return;
            }
            V1 = S * Math.Sin(D1) + C * Math.Cos(D1) * Math.Cos(H1) - Z;
            // A and B are the coefficients of V(e) = V0 + B·e + A·e², which passes through V0, V1
            // and V2 at e = 0, 0.5 and 1. D is its discriminant, and a negative D means no real
            // root.
            A = 2 * V2 - 4 * V1 + 2 * V0;
            B = 4 * V1 - 3 * V0 - V2;
            D = (B * B) - (4 * A * V0);
            if (D < 0)
            {
                return;
            }
            D = Math.Sqrt(D);
            // A rise is a change from below the threshold to above it. M8 and W8 record that at
            // least one rise or set was found anywhere in the three scans.
            if (V0 < 0 && V2 > 0) { rise = true; }//рассвет
            if (V0 < 0 && V2 > 0) { M8 = 1; }
            if (V0 > 0 && V2 < 0) { rise = false; }//закат
            if (V0 > 0 && V2 < 0) { W8 = 1; }
            // Keeps the root that falls within the hour (e from 0 to 1), trying the + root first.
            E = (-B + D) / (2 * A);
            if (E > 1 || E < 0)
            {
                E = (-B - D) / (2 * A);
            }
            T3 = C0 + E;
            // The time is cut to whole minutes by truncation. Example: C0 = 5 and e = 0.75 give T3
            // = 5.75, H3 = 5 and M3 = 45, so 345/1440 ≈ 0.2396 day is added to Dat.
            H3 = (int)T3;
            M3 = (int)((T3 - H3) * 60);
            if (rise == true)
            {
                moonrise[moonriseCnt] = Dat + (H3 * 60.0 + M3) / 1440;
                moonriseCnt = moonriseCnt + 1;
            }
            else
            {
                moonset[moonsetCnt] = Dat + (H3 * 60.0 + M3) / 1440;
                moonsetCnt = moonsetCnt + 1;
            }
        }

        /// <summary>
        /// Computes the moon's position for day count T. The mean arguments L, M, F, D, N and G
        /// grow linearly with T, are reduced to a fraction of a turn and converted to radians, and
        /// V, U and W then sum periodic terms of them. Right ascension ends in A5, declination in
        /// D5 and the distance term in R5. F, G, S and others are overwritten, so callers must read
        /// F before calling.
        /// </summary>
        private void ComputeMoonPosition()
        {
            L = 0.606434 + 0.03660110129 * T;
            M = 0.374897 + 0.03629164709 * T;
            F = 0.259091 + 0.0367481952 * T;
            D = 0.827362 + 0.03386319198 * T;
            N = 0.347343 - 0.00014709391 * T;
            G = 0.993126 + 0.0027377785 * T;
            // Subtracting the truncated integer keeps the fractional turn; for example, 12.3
            // becomes 0.3.
            L = L - (int)L;
            M = M - (int)M;
            F = F - (int)F;
            D = D - (int)D;
            N = N - (int)N;
            G = G - (int)G;
            L = L * P2;
            M = M * P2;
            F = F * P2;
            D = D * P2;
            N = N * P2;
            G = G * P2;
            V = 0.39558 * Math.Sin(F + N);
            V = V + 0.0820 * Math.Sin(F);
            V = V + 0.03257 * Math.Sin(M - F - N);
            V = V + 0.01092 * Math.Sin(M + F + N);
            V = V + 0.00666 * Math.Sin(M - F);
            V = V - 0.00644 * Math.Sin(M + F - 2 * D + N);
            V = V - 0.00331 * Math.Sin(F - 2 * D + N);
            V = V - 0.00304 * Math.Sin(F - 2 * D);
            V = V - 0.0024 * Math.Sin(M - F - 2 * D - N);
            V = V + 0.00226 * Math.Sin(M + F);
            V = V - 0.00108 * Math.Sin(M + F - 2 * D);
            V = V - 0.00079 * Math.Sin(F - N);
            V = V + 0.00078 * Math.Sin(F + 2 * D + N);
            U = 1 - 0.10828 * Math.Cos(M);
            U = U - 0.0188 * Math.Cos(M - 2 * D);
            U = U - 0.01479 * Math.Cos(2 * D);
            U = U + 0.00181 * Math.Cos(2 * M - 2 * D);
            U = U - 0.00147 * Math.Cos(2 * M);
            U = U - 0.00105 * Math.Cos(2 * D - G);
            U = U - 0.00075 * Math.Cos(M - 2 * D + G);
            W = 0.10478 * Math.Sin(M);
            W = W - 0.04105 * Math.Sin(2 * F + 2 * N);
            W = W - 0.0213 * Math.Sin(M - 2 * D);
            W = W - 0.01779 * Math.Sin(2 * F + N);
            W = W + 0.01774 * Math.Sin(N);
            W = W + 0.00987 * Math.Sin(2 * D);
            W = W - 0.00338 * Math.Sin(M - 2 * F - 2 * N);
            W = W - 0.00309 * Math.Sin(G);
            W = W - 0.00190 * Math.Sin(2 * F);
            W = W - 0.00144 * Math.Sin(M + N);
            W = W - 0.00144 * Math.Sin(M - 2 * F - N);
            W = W - 0.00113 * Math.Sin(M + 2 * F + 2 * N);
            W = W - 0.00094 * Math.Sin(M - 2 * D + G);
            W = W - 0.00092 * Math.Sin(2 * M - 2 * D);
            // Math.Atan(x / Math.Sqrt(1 - x * x)) is the arcsine of x. A5 is therefore L plus an
            // arcsine correction, and D5 is the arcsine of V / sqrt(U).
            S = W / Math.Sqrt(U - V * V);
            A5 = L + Math.Atan(S / Math.Sqrt(1 - S * S));
            S = V / Math.Sqrt(U);
            D5 = Math.Atan(S / Math.Sqrt(1 - S * S));
            R5 = 60.40974 * Math.Sqrt(U);
        }

        /// <summary>
        /// Converts the OLE date Dat into a Julian day number J and a day fraction F. G enables the
        /// century correction J3 for years from 1582 onward. Because D1 equals D, F always starts
        /// at -0.5, so the final step sets F to 0.5 and lowers J by one. G, S, A, D1 and J3 are
        /// overwritten.
        /// </summary>
        private void ComputeJulianDay(double Dat)
        {
            int Y, M, D;
            // Dat is already the calendar day in the zone being used; adding Z0 would give the day
            // before for a zone east of UTC.
            DateTime day = DateTime.FromOADate(Dat);
            Y = day.Year;
            M = day.Month;
            D = day.Day;
            G = 1;
            if (Y < 1582)
            {
                G = 0;
            }
            D1 = D;
            F = D - D1 - 0.5;
            // (M + 9) / 12, the division by 4 and 275 * M / 9 are integer divisions, because Y, M
            // and D are int.
            J = -(7 * ((M + 9) / 12 + Y) / 4);
            if (G != 0)
            {
                S = Sign(M - 9);
                A = Math.Abs(M - 9);
                J3 = (int)(Y + S * ((int)(A / 7)));
                J3 = -(((int)(J3 / 100) + 1) * 3 / 4);
            }
            J = J + 275 * M / 9 + D1 + (G * J3);
            J = J + 1721027 + 2 * G + 367 * Y;
            if (F < 0)
            {
                F = F + 1;
                J = J - 1;
            }
        }

        /// <summary>
        /// Scans day Dat + Offset for rises and sets. Offset -1 checks only hours 21–23 of the day
        /// before and +1 only hours 0–3 of the day after. Together with Offset 0, the window runs
        /// from 21:00 of the previous day to 04:00 of the next, and each event is recorded against
        /// its own day.
        /// </summary>
        private void CheckHours(double Dat, int Offset)
        {
            ComputeJulianDay(Dat + Offset);
            // T must be formed from F before ComputeMoonPosition overwrites F. Sidereal time is
            // taken before Z0 is added, because ComputeSiderealTime adds Z0 itself.
            T = J - 2451545 + F;
            ComputeSiderealTime();
            T = T + Z0;
            int i;
            for (i = 0; i <= 2; i++)
            {
                ComputeMoonPosition();
                MA[i, 0] = A5;
                MA[i, 1] = D5;
                MA[i, 2] = R5;
                T = T + 0.5;
            }
            // Unwraps right ascension so the three samples increase across the 0/2π boundary;
            // otherwise the interpolation would swing through the whole circle.
            if (MA[1, 0] <= MA[0, 0])
            {
                MA[1, 0] = MA[1, 0] + P2;
            }
            if (MA[2, 0] <= MA[1, 0])
            {
                MA[2, 0] = MA[2, 0] + P2;
            }
            // The threshold depends on the middle sample's R5. S and C are set only now because
            // the earlier calls overwrite S, and the hour loop leaves both untouched.
            Z1 = R1 * (90.567 - 41.685 / MA[1, 2]);
            S = Math.Sin(B5 * R1);
            C = Math.Cos(B5 * R1);
            Z = Math.Cos(Z1);
            A0 = MA[0, 0];
            D0 = MA[0, 1];
            int Start;
            int Stop;
            if (Offset == 0)
            {
                Start = 0;
                Stop = 23;
            }
            else if (Offset < 0)
            {
                Start = 21;
                Stop = 23;
            }
            else
            {
                Start = 0;
                Stop = 3;
            }
            for (i = Start; i <= Stop; i++)
            {
                C0 = i;
                // C1 = Start makes FindRiseSetInHour compute V0 fresh on the first hour of each scan.
                C1 = Start;
                // P is the end of hour C0 as a fraction of the day; for example, hour 5 ends at P
                // = 0.25. Interpolate gives right ascension (A2) and declination (D2) at that
                // point.
                P = (C0 + 1) / 24;
                F0 = MA[0, 0];
                F1 = MA[1, 0];
                F2 = MA[2, 0];
                Interpolate();
                A2 = F;
                F0 = MA[0, 1];
                F1 = MA[1, 1];
                F2 = MA[2, 1];
                Interpolate();
                D2 = F;
                FindRiseSetInHour(Dat + Offset);
                // The end of this hour becomes the start of the next, and V2 becomes the next V0.
                A0 = A2;
                D0 = D2;
                V0 = V2;
            }
        }

        /// <summary>
        /// tz is the zone shift in hours, and the constructor passes minus the client's UTC offset.
        /// Returns 0 when both a rise and a set fall in the window, -1 when only sets were found
        /// and -2 when only rises were found. When neither was found it returns -3 or -4, depending
        /// on whether the last computed V2 is below or above the threshold.
        /// </summary>
        private int calcMoonriseMoonset(double dat, double lat, double lng, double tz)
        {
            SetConstants();
            B5 = lat;
            L5 = lng;
            H = tz;
            moonrise[0] = 0;
            moonrise[1] = 0;
            moonset[0] = 0;
            moonset[1] = 0;
            moonriseCnt = 0;
            moonsetCnt = 0;
            // Longitude as a fraction of a full circle, as ComputeSiderealTime expects.
            L5 = L5 / 360;
            Z0 = H / 24;

            M8 = 0;
            W8 = 0;

            // The scans run in date order so the arrays fill earliest first. M8 and W8 accumulate
            // over all three scans.
            CheckHours(dat, -1);
            CheckHours(dat, 0);
            CheckHours(dat, 1);

            int result = 0;

            if ((M8 != 0) || (W8 != 0))
            {
                if (M8 == 0) { result = -1; }
                if (W8 == 0) { result = -2; }
            }
            else
            {
                // If V2 is exactly zero, the result stays 0.
                if (V2 < 0) { result = -3; }
                if (V2 > 0) { result = -4; }
            }

            return result;

        }

        /// <summary>
        /// Truncates toward zero, so negative input gives a negative result; for example, -1.25
        /// gives -0.25.
        /// </summary>
        private double frac(double value)
        {
            return value - (int)value;
        }

        /// <summary>
        /// Computes a mod b through frac. For example, 40 mod 29.53058868 ≈ 10.47; a negative a
        /// gives a negative result.
        /// </summary>
        private double floatMod(double a, double b)
        {
            return b * frac(a / b);
        }
        /// <summary>
        /// Takes the days since a fixed reference instant modulo the cycle length, scales the
        /// remainder to 0..27 and rounds it. Example: 7.38 days into the cycle gives 7.38 × 27 /
        /// 29.53058868 ≈ 6.75, which returns 7.
        /// </summary>
        public int GetMoonPhaseI()
        {
            double phase = 29.53058868;
            DateTime known = new DateTime(2022, 09, 25, 17, 54, 00, 00, DateTimeKind.Utc);

            return (int)Math.Round((floatMod((DateTime.UtcNow - known).TotalDays, phase) * 27) / phase);
        }

        /// <summary>
        /// Names the phase from its age in days within the cycle. Quarter, full and new names cover
        /// narrow bands around 0, 7.5, 15 and 22.5 days; for example, an age of 10 days returns
        /// "Waxing Gibbous". Ages from 29.1 upward return "New Moon" again.
        /// </summary>
        public string GetMoonPhaseT()
        {
            double phase = 29.53058868;
            DateTime known = new DateTime(2022, 09, 25, 17, 54, 00, 00, DateTimeKind.Utc);
            double tp = floatMod((DateTime.UtcNow - known).TotalDays, phase);
            if (tp >= 0 && tp < 0.4)
            {
                return "New Moon";
            }
            else if (tp >= 0.4 && tp < 7.1)
            {
                return "Waxing Crescent";
            }
            else if (tp >= 7.1 && tp < 7.9)
            {
                return "First Quarter Moon";
            }
            else if (tp >= 7.9 && tp < 14.6)
            {
                return "Waxing Gibbous";
            }
            else if (tp >= 14.6 && tp < 15.4)
            {
                return "Full Moon";
            }
            else if (tp >= 15.4 && tp < 22.1)
            {
                return "Waning Gibbous";
            }
            else if (tp >= 22.1 && tp < 22.9)
            {
                return "Last Quarter Moon";
            }
            else if (tp >= 22.9 && tp < 29.1)
            {
                return "Waning Crescent";
            }
            else
            {
                return "New Moon";
            }
        }

        /// <summary>
        /// Returns an empty string for DateTime.MinValue. Otherwise it returns an optional weekday
        /// prefix and the time, such as "(Mo) 14:05", or "(Mo) 02:05 PM" in 12-hour form; the AM/PM
        /// text follows the current culture.
        /// </summary>
        private string formatRiseSetTime(DateTime dat, bool showDay, bool show24Hour)
        {
            String[] weekDays = { "Su", "Mo", "Tu", "We", "Th", "Fr", "Sa" };
            string res = string.Empty;
            if (dat != DateTime.MinValue)
            {
                if (showDay)
                {
                    res = string.Format("({0}) ", weekDays[(int)dat.DayOfWeek]);
                }
                if (show24Hour)
                {
                    res += string.Format("{0:HH:mm}", dat);
                }
                else
                {
                    res += string.Format("{0:hh:mm tt}", dat);
                }
            }
            return res;
        }

        /// <summary>
        /// tz_off is the location's UTC offset minus the client's, in hours. The search runs on
        /// today's UTC date in the client's zone, and each result is moved by tz_off / 24 days.
        /// Example: a location at +9 and a client at +1 give tz_off = 8, which adds 0.3333 day.
        /// </summary>
        public WCMoonInfo(double latitude, double longitude, double tz_utc_offset_location, bool show24Hour)
        {
            double tz_utc_offset_client = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
            double tz_off = tz_utc_offset_location - tz_utc_offset_client;
            Int32 retCode;
            {
                DateTime dt = DateTime.UtcNow.Date;
                retCode = calcMoonriseMoonset(dt.ToOADate(), latitude, longitude, -tz_utc_offset_client);

                MoonRiseD[0] = new DateTime();
                MoonRiseD[0] = DateTime.FromOADate(moonrise[0] + (tz_off / 24));
                MoonRiseD[1] = new DateTime();
                // A zero in slot 1 means no second event, so MinValue is stored and later shown as
                // empty.
                if (moonrise[1] != 0)
                {
                    MoonRiseD[1] = DateTime.FromOADate(moonrise[1] + (tz_off / 24));
                }
                else
                {
                    MoonRiseD[1] = DateTime.MinValue;
                }

                MoonSetD[0] = new DateTime();
                MoonSetD[0] = DateTime.FromOADate(moonset[0] + (tz_off / 24));
                MoonSetD[1] = new DateTime();
                if (moonset[1] != 0)
                {
                    MoonSetD[1] = DateTime.FromOADate(moonset[1] + (tz_off / 24));
                }
                else
                {
                    MoonSetD[1] = DateTime.MinValue;
                }

                // For -1 and -2, only the missing kind of event is replaced by status text. For -3
                // and -4, both strings carry the same text.
                switch (retCode)
                {
                    case 0:
                        MoonRiseS[0] = formatRiseSetTime(MoonRiseD[0], true, show24Hour);
                        MoonRiseS[1] = formatRiseSetTime(MoonRiseD[1], true, show24Hour);
                        MoonSetS[0] = formatRiseSetTime(MoonSetD[0], true, show24Hour);
                        MoonSetS[1] = formatRiseSetTime(MoonSetD[1], true, show24Hour);
                        break;
                    case (-1):
                        MoonRiseS[0] = "No Moonrise";
                        MoonRiseS[1] = "";
                        MoonSetS[0] = formatRiseSetTime(MoonSetD[0], true, show24Hour);
                        MoonSetS[1] = formatRiseSetTime(MoonSetD[1], true, show24Hour);
                        break;
                    case (-2):
                        MoonRiseS[0] = formatRiseSetTime(MoonRiseD[0], true, show24Hour);
                        MoonRiseS[1] = formatRiseSetTime(MoonRiseD[1], true, show24Hour);
                        MoonSetS[0] = "No Moonset";
                        MoonSetS[1] = "";
                        break;
                    case (-3):
                        MoonRiseS[0] = "Down all day";
                        MoonRiseS[1] = "";
                        MoonSetS[0] = "Down all day";
                        MoonSetS[1] = "";
                        break;
                    case (-4):
                        MoonRiseS[0] = "Up all day";
                        MoonRiseS[1] = "";
                        MoonSetS[0] = "Up all day";
                        MoonSetS[1] = "";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
