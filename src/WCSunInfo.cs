/*
 * Computes one day's sunrise and sunset for a location, the same way as the moon code but simpler.
 * calcSunriseSunset takes the sun's position at the start of the day and one day later,
 * interpolates it linearly to each hour boundary, and has FindRiseSetInHour time a threshold
 * crossing inside each hour with a fitted quadratic. Only one rise and one set are kept. The
 * constructor shifts the results into the location's zone and sets the strings according to the
 * status code; an optional date replaces today's UTC date.
 */
using System;
using System.Windows.Forms;

namespace WorldClock
{
    public class WCSunInfo
    {
        public string SunRiseS;
        public string SunSetS;
        public DateTime SunRiseD;
        public DateTime SunSetD;
        /// <summary>
        /// OLE Automation date values where zero means not found. A later crossing in the same
        /// direction overwrites an earlier one.
        /// </summary>
        double sunrise;
        double sunset;
        /// <summary>
        /// Scratch fields passed between step methods in place of parameters, so the call order in
        /// calcSunriseSunset matters. TT is T in units of 36525 days plus one; DA and DD hold the
        /// one-day change in right ascension and declination.
        /// </summary>
        double A, B, C, D, E, F, G, H, J, L, P, S, T, U, V, W, Z, A0, C0, D0, H0, L0, T0, V0, Z0, D1, H1, K1, P1, V1, Z1, A2, D2, H2, L2, P2, V2, J3, H3, M3, T3, A5, B5, D5, L5, M8, W8, TT, DR, DA, DD;
        /// <summary>
        /// Right ascension (AA) and declination (AD) at the day's start and one day later.
        /// </summary>
        double[] AA = new double[2];
        double[] AD = new double[2];

        /// <summary>
        /// Must run first. It sets the degree-to-radian factor DR and K1, the sidereal advance in
        /// radians per clock hour.
        /// </summary>
        private void SetConstants()
        {
            P1 = 3.14159265;
            P2 = 2 * P1;
            DR = P1 / 180.0;
            K1 = 15 * DR * 1.0027379;
        }

        /// <summary>
        /// Turns T (days from Julian day 2451545, before the zone shift) into the sidereal angle T0
        /// in radians, adding longitude fraction L5 and zone fraction Z0 and keeping only the
        /// fraction of the day.
        /// </summary>
        private void ComputeSiderealTime()
        {
            T0 = T / 36525.0;
            S = 24110.5 + 8640184.813 * T0;
            S = S + 86636.6 * Z0 + 86400.0 * L5;
            S /= 86400.0;
            S -= (int)S;
            T0 = S * 360 * DR;
        }

        private int sign(double A)
        {
            if (A < 0.0)
            {
                return -1;
            }
            else if (A > 0.0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks hour C0 for a crossing of sin(lat)·sin(dec) + cos(lat)·cos(dec)·cos(hour angle) −
        /// Z at the start (V0), end (V2) and midpoint (V1) of the hour. V0 is computed only at hour
        /// 0; later hours reuse the previous V2. When the sign changes, V(e) = V0 + B·e + A·e² is
        /// solved for the root within the hour.
        /// </summary>
        private void FindRiseSetInHour(double Dat)
        {
            bool rise = false;
            L0 = T0 + C0 * K1;
            L2 = L0 + K1;
            H0 = L0 - A0;
            H2 = L2 - A2;
            H1 = (H2 + H0) / 2;
            D1 = (D2 + D0) / 2;
            if (C0 == 0)
            {
                V0 = S * Math.Sin(D0) + C * Math.Cos(D0) * Math.Cos(H0) - Z;
            }
            V2 = S * Math.Sin(D2) + C * Math.Cos(D2) * Math.Cos(H2) - Z;
            if (sign(V0) == sign(V2))
            {
                return;
            }
            V1 = S * Math.Sin(D1) + C * Math.Cos(D1) * Math.Cos(H1) - Z;
            A = 2 * V2 - 4 * V1 + 2 * V0;
            B = 4 * V1 - 3 * V0 - V2;
            D = (B * B) - (4 * A * V0);
            if (D < 0)
            {
                return;
            }
            D = Math.Sqrt(D); //Возвращает квадратный корень заданного числа (число с плав. точкой двойной точности).
            if (V0 < 0 && V2 > 0) { rise = true; }//Sunrise
            if (V0 < 0 && V2 > 0) { M8 = 1; }
            if (V0 > 0 && V2 < 0) { rise = false; }//Sunset
            if (V0 > 0 && V2 < 0) { W8 = 1; }
            E = (-B + D) / (2 * A);
            if (E > 1 || E < 0)
            {
                E = (-B - D) / (2 * A);
            }
            // Truncates to whole minutes. Example: C0 = 18 and e = 0.5 give 18:30, so 1110/1440 ≈
            // 0.7708 day is added to Dat.
            T3 = C0 + E;
            H3 = (int)T3;
            M3 = (int)((T3 - H3) * 60);
            if (rise == true)
            { sunrise = Dat + (H3 * 60.0 + M3) / 1440; }
            else
            { sunset = Dat + (H3 * 60.0 + M3) / 1440; }
        }
        /// <summary>
        /// Computes the sun's position for day count T. L and G are reduced to a fraction of a turn
        /// and then to radians, and V, U and W sum terms of them. A5 and D5 take an arcsine form,
        /// since atan(x / sqrt(1 − x²)) is the arcsine of x. TT must be set before the call, and S
        /// is overwritten.
        /// </summary>
        private void ComputeSunPosition()
        {
            L = 0.779072 + 0.00273790931 * T;
            G = 0.993126 + 0.0027377785 * T;
            L = L - (int)L;
            G = G - (int)G;
            L = L * P2;
            G = G * P2;
            V = 0.39785 * Math.Sin(L);
            V = V - 0.01 * Math.Sin(L - G);
            V = V + 0.00333 * Math.Sin(L + G);
            V = V - 0.00021 * TT * Math.Sin(L);
            U = 1 - 0.03349 * Math.Cos(G);
            U = U - 0.00014 * Math.Cos(2 * L);
            U = U + 0.00008 * Math.Cos(L);
            W = -.0001 - 0.04129 * Math.Sin(2 * L);
            W = W + 0.03211 * Math.Sin(G);
            W = W + 0.00104 * Math.Sin(2 * L - G);
            W = W - 0.00035 * Math.Sin(2 * L + G);
            W = W - 0.00008 * TT * Math.Sin(G);
            S = W / Math.Sqrt(U - V * V);
            A5 = L + Math.Atan(S / Math.Sqrt(1 - S * S));
            S = V / Math.Sqrt(U);
            D5 = Math.Atan(S / Math.Sqrt(1 - S * S));
        }

        /// <summary>
        /// Produces the Julian day number J and day fraction F from the OLE date using integer
        /// divisions. G enables the century correction J3 for years from 1583 onward. F always ends
        /// at 0.5, with J lowered by one.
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
            if (Y < 1583)
            {
                G = 0;
            }
            D1 = D;
            F = D - D1 - 0.5;
            J = -(7 * ((M + 9) / 12 + Y) / 4);
            if (G != 0)
            {
                S = sign(M - 9);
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
        /// (int)dat drops any time of day. Returns 0 when both events were found, -1 when there is
        /// no rise and -2 when there is no set. When neither was found it returns -3 or -4,
        /// depending on the sign of the last V2 at the end of hour 23.
        /// </summary>
        private int calcSunriseSunset(double dat, double lat, double lng, double tz)
        {
            SetConstants();
            B5 = lat;
            L5 = lng;
            H = tz;
            sunrise = 0;
            sunset = 0;
            L5 = L5 / 360;
            Z0 = H / 24;

            ComputeJulianDay((int)dat);
            T = J - 2451545 + F;
            TT = T / 36525 + 1;
            // Sidereal time is taken before Z0 is added to T, because ComputeSiderealTime adds Z0
            // itself.
            ComputeSiderealTime();
            T = T + Z0;
            ComputeSunPosition();
            AA[0] = A5;
            AD[0] = D5;
            T = T + 1;
            ComputeSunPosition();
            AA[1] = A5;
            AD[1] = D5;
            // Unwraps right ascension across 2π so the linear step DA stays small and positive.
            if (AA[1] < AA[0])
            {
                AA[1] = AA[1] + P2;
            }
            // The threshold is fixed at 90.833 degrees. S and C become sin and cos of latitude
            // only after both position calls, because those calls overwrite S.
            Z1 = DR * 90.833;
            S = Math.Sin(B5 * DR);
            C = Math.Cos(B5 * DR);
            Z = Math.Cos(Z1);
            M8 = 0;
            W8 = 0;
            A0 = AA[0];
            D0 = AD[0];
            DA = AA[1] - AA[0];
            DD = AD[1] - AD[0];
            for (int i = 0; i <= 23; i++)
            {
                C0 = i;
                // P is the end of hour C0 as a day fraction; for example, hour 11 ends at P = 0.5.
                P = (C0 + 1) / 24;
                A2 = AA[0] + P * DA;
                D2 = AD[0] + P * DD;
                FindRiseSetInHour((int)dat);
                A0 = A2;
                D0 = D2;
                V0 = V2;
            }

            int result = 0;

            if ((M8 != 0) || (W8 != 0))
            {
                if (M8 == 0) { result = -1; }
                if (W8 == 0) { result = -2; }
            }
            else
            {
                if (V2 < 0) { result = -3; }
                if (V2 > 0) { result = -4; }
            }

            return result;

        }

        /// <summary>
        /// Returns an empty string for DateTime.MinValue. The constructor passes showDay = false,
        /// so only the time is shown, such as "06:12" or "06:12 AM".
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
        /// Each result is moved from the client's zone into the location's by tz_off / 24 days.
        /// When no crossing was found the value stays zero, and only the returned code decides the
        /// text.
        /// </summary>
        public WCSunInfo(double latitude, double longitude, double tz_utc_offset_location, bool show24Hour, DateTime? date = null)
        {
            // The calculation uses the given date, or today's UTC date when none is given.
            DateTime dt = date?.Date ?? DateTime.UtcNow.Date;
            if (date == null)
            {
                date = DateTime.Now;
            }
            // The client offset is taken at the given date, so the daylight-saving state follows
            // that date.
            double tz_utc_offset_client = TimeZone.CurrentTimeZone.GetUtcOffset(date.Value).TotalHours;
            double tz_off = tz_utc_offset_location - tz_utc_offset_client;
            Int32 retCode;
            {
                //client time zone locale dependent
                retCode = calcSunriseSunset(dt.ToOADate(), latitude, longitude, -tz_utc_offset_client);

                SunRiseD = DateTime.FromOADate(sunrise + (tz_off / 24));
                SunSetD = DateTime.FromOADate(sunset + (tz_off / 24));

                switch (retCode)
                {
                    case 0:
                        //regular Sunrise Sunset
                        SunRiseS = formatRiseSetTime(SunRiseD, false, show24Hour);
                        SunSetS = formatRiseSetTime(SunSetD, false, show24Hour);
                        break;
                    case (-1):
                        //No Sunrise
                        SunRiseS = "No Sunrise";
                        SunSetS = formatRiseSetTime(SunSetD, false, show24Hour);
                        break;
                    case (-2):
                        //No Sunset
                        SunRiseS = formatRiseSetTime(SunRiseD, false, show24Hour);
                        SunSetS = "No Sunset";
                        break;
                    case (-3):
                        //Down all day
                        SunRiseS = "Down All Day";
                        SunSetS = "";
                        break;
                    case (-4):
                        //Up All day
                        SunRiseS = "Up All Day";
                        SunSetS = "";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
