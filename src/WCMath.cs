/*
 * Computes sun and moon positions, a lunar phase index and fast lookup-table sine and cosine in
 * degrees for the World Clock program. ComputeSunDEC_GHA and ComputeMoonDEC_GHA read the current
 * UTC time and store declination and Greenwich hour angle in public fields. ComputeSunHeight reads
 * the sun fields, so ComputeSunDEC_GHA must run before it, or the stored zeros give a result of 0.
 * Inverse trigonometry goes through a rational-polynomial arc tangent (mxatan, msatan, atan),
 * which asin, acos, atan2 and both position routines build on.
 */
using System;

namespace WorldClock {
	// Extracted math functions from World Clock version 1.3

	public class WCMath {
		/// <summary>
		/// Sun declination and Greenwich hour angle in degrees, written only by ComputeSunDEC_GHA;
		/// they stay 0 until it is called.
		/// </summary>
		public double sunDEC;
		public double sunGHA;
		/// <summary>
		/// Moon declination in degrees and hour angle in degrees within 0 to 360, written only by
		/// ComputeMoonDEC_GHA.
		/// </summary>
		public double moonDEC;
		public double moonGHA;
		/// <summary>
		/// Table lookups of sunDEC, cached by ComputeSunDEC_GHA so that ComputeSunHeight need not
		/// repeat them for each location; they are exact only to the half degree.
		/// </summary>
		public double sinSunDEC;
		public double cosSunDEC;

		// Polynomial approximation of the arc tangent (old method).

		// Radian and degree constants.
		private const double K = 0.017453292519943295;
		private const double SynodicMonth  = 29.5305888531;     //-- Lunar synodic: period from New Moon to New Moon.
		/// <summary>
		/// Band limits used by msatan to pick one of its three argument reductions.
		/// </summary>
		private const double sq2p1 = 2.414213562373095E0;
		private const double sq2m1 = 0.41421356237309503E0;

		/// <summary>
		/// Numerator coefficients of the rational kernel in mxatan; p0 equals q0, so the ratio
		/// tends to 1 as z tends to 0 and mxatan(x) is close to x for small x.
		/// </summary>
		private const double p4 =  16.15364129822302;
		private const double p3 =  2.68425481955039739E2;
		private const double p2 =  1.15302935154048545E3;
		private const double p1 =  1.78040631643319697E3;
		private const double p0 =  8.96785974036638726E2;

		/// <summary>
		/// Denominator coefficients of mxatan; the leading z term has an implied coefficient of 1.
		/// </summary>
		private const double  q4 =  5.89569705084446200E1;
		private const double  q3 =  5.36265374031215315E2;
		private const double  q2 =  1.66678381488163381E3;
		private const double  q1 =  2.07933497444540998E3;
		private const double  q0 =  8.96785974036638726E2;

		/// <summary>
		/// PIO2 is returned by atan2 when the second argument is negligible, and used by msatan and
		/// asin for their complementary-angle steps.
		/// </summary>
		private const double PIO2 = 1.5707963267948966E0;
		private const double nan = Double.NaN;

		//-- Polynomial approximation kernel.
		private double mxatan(double arg) {
			// Evaluates the rational polynomial in z = arg squared by Horner's scheme and
			// multiplies by arg, so the result is odd in arg; it is only fed values that msatan
			// has already reduced in size.
			double z;
			double f;
			z = arg*arg;
			f = ((((p4*z + p3)*z + p2)*z + p1)*z + p0)/(((((z + q4)*z + q3)*z + q2)*z + q1)*z + q0)*arg;
			return f;
		}

		//-- Sub-root arc tangent of the argument...
		private double msatan(double arg) {
			double f;
			// Below the lower limit the kernel is used directly; above the upper one atan(x) =
			// PIO2 - atan(1/x); between them atan(x) = PIO2/2 + atan((x-1)/(x+1)), e.g. arg = 1
			// gives PIO2/2 + mxatan(0) = PIO2/2. Each branch hands mxatan an argument of small
			// magnitude. Inputs are assumed non-negative.
			if(arg < sq2m1) f = mxatan(arg);
			else if(arg > sq2p1) f = PIO2 -mxatan(1.0/arg);
			else f = (PIO2/2.0E0)+mxatan((arg-1.0E0)/(arg+1.0E0));
			return f;
		}

		//-- Arc tangent function (old method)
		public double atan(double arg) {
			// msatan expects a non-negative value, so a negative or zero argument is negated,
			// evaluated and negated back using atan(-x) = -atan(x).
			if(arg > 0.0E0) return msatan(arg) ;
			else            return -msatan(-arg);
		}

		//-- Arc tangent two arg function (old method)
		public double atan2(double arg1, double arg2) {
			double angle;
			// True when arg2 is zero or too small to change arg1 in floating point, so the
			// division below is skipped and the answer is ±PIO2 by the sign of arg1; both
			// arguments zero give +PIO2.
			if(arg1+arg2==arg1) {
				if(arg1>=0.0E0) angle= (PIO2);
				else            angle=-(PIO2);
				return angle;
			}
			angle=atan(arg1/arg2);
			// With arg2 negative the quotient lands in the wrong half-plane, so the angle moves by
			// 2*PIO2: arg1 = 1, arg2 = -1 gives atan(-1) = -PIO2/2, then +2*PIO2 gives 3*PIO2/2.
			if(arg2<0.0E0) {
				if(angle<=0.0E0) angle=angle+2.0*PIO2;
				else            angle=angle-2.0*PIO2;
			}
			return angle;
		}

		//-- Mathematical arc sin function (old method)
		public double asin(double arg) {
			double x;
			int negative = 0;

			// The sign is removed here and restored at the end, so the work below sees only 0 to
			// 1.
			if (arg<0.0) { arg=-arg; negative++; }
			// Magnitudes above 1 have no arcsine and give NaN.
			if (arg>1.0) return(Double.NaN);

			x=Math.Sqrt(1.0-arg*arg);
			// The identity asin(a) = atan(a / sqrt(1-a*a)) would divide by zero at a = 1, so above
			// 0.7 the complementary form is used: arg = 1 gives x = 0, atan(0) = 0 and the result
			// PIO2. For arg = 0.5, x is 0.866 and atan(0.577) is about 0.5236.
			if (arg > 0.7) x=PIO2-atan(x/arg);
			else x=atan(arg/x);

			if (negative > 0) x=-x;
			return (x);
		}

		//-- Mathematical arc cosine function (old method)
		public double acos(double arg) {
			// Out-of-range input gives NaN here, before asin's own check is reached; inside the
			// range acos(a) = PIO2 - asin(a).
			if ((arg > 1.0) || (arg < -1.0)) return Double.NaN;
			return(PIO2-asin (arg));
		}

		//===============================================================
		//-- Trigonometric fast functions -------------------------------

		// Values are truncated to the half degree and looked up in the tables.
		public double Sin(double arg) {
			// calculate function rounding for array
			var atArg = (int)((arg+180)*2);
			// The index is (arg + 180) * 2 truncated, so -180 maps to 0, 0 to 360 and 180 to 720;
			// 30.3 gives 420.6, truncated to 420, the entry for 30 degrees. Values up to 540 wrap
			// once, 190 becomes 20 like -170. Arguments below -180 or above 540 give an index
			// outside the table and the array access throws.
			if (atArg > 720) atArg -= 720;
			return SinTable[atArg];
		}

		/// <summary>
		/// Same index rule, range and wrap as Sin, read from CosTable.
		/// </summary>
		public double Cos(double arg) {
			// calculate function for array
			var atArg = (int)((arg+180)*2);
			if (atArg > 720) atArg -= 720;
			return CosTable[atArg];
		}

		/// <summary>
		/// Returns a declination in degrees from day t, month m, year j and hour std. It builds an
		/// integer day count, turns it into an angle c in degrees, corrects c with two sine terms,
		/// and multiplies sin(c) by the sine of an angle a that depends on the year. The arcsine of
		/// that product, via atan, is converted to degrees.
		/// </summary>
		private double computeSunDeclination(int t, int m, int j, double std)
		{
			double a, b, c;
			int i;
			// Integer day count, each month first counted as 31 days; integer divisions add one
			// day per four years.
			i=365*j+t+31*m-46;
			if(m<3) i+=(j-1)/4;
			else    i=i-(int)(0.4*m+2.3)+j/4;
			c=i-693960;
			c=c/1461.0;
			// Separates the integer and fractional parts of c and scales each by its own factor.
			c=(c-(int)c)*1440.02509E0+(int)c*3.07572E-2;
			c=c+(std/24.0)*.9856645E0+356.6498973E0;
			c=c+1.91233E0*Math.Sin(.9999825E0*c*K);
			c=(c+Math.Sin(1.999965E0*c*K)/50.0+282.55462E0)/360.0;
			// Reduces c to the range 0 to 360 degrees for a positive c, since (int) truncates
			// toward zero.
			c=(c-(int)c)*360.0;
			b=(j-2000)/100.0;
			// b is the year offset from 2000 in hundreds of years; a is an angle in degrees,
			// 23.43929111 at j = 2000, shifted by a cubic in b given in arcseconds and divided by
			// 3600.
			a=23.43929111E0-(46.815+(.00059-1.813E-3*b)*b)*b/3600.0;
			c=Math.Sin(c*K)*Math.Sin(K*a);
			// atan(c / sqrt(1 - c*c)) equals the arcsine of c for |c| < 1; dividing by K turns
			// radians into degrees before the small constant is added.
			return atan(c/Math.Sqrt(1-c*c))/K+.00075E0;
		}

		/// <summary>
		/// Returns the sun's hour angle in degrees from the same day count as
		/// computeSunDeclination, plus a periodic series in the angle a whose sum b is divided by
		/// 240 and added to 360 times the day fraction plus one half.
		/// </summary>
		private double computeSunGHA(int t, int m, int j, double std)
		{
			double a,b,c;
			int i;
			i=365*j+t+31*m-46;
			if(m<3) i+=(j-1)/4;
			else i=i-(int)(0.4*m+2.3)+j/4;
			// Fraction of the day elapsed, e.g. std = 6 gives 0.25.
			c=(std/24.0E0);
			a=(c+i-722449.0E0)*.98564734E0+279.306E0;
			a=a*K;
			b=-104.55E0*Math.Sin(a)-429.266E0*Math.Cos(a)+595.63E0*Math.Sin(2.0E0*a);
			b=b-2.283E0*Math.Cos(2.0E0*a)+4.6E0*Math.Sin(3.0E0*a)+18.7333E0*Math.Cos(3.0E0*a);
			b=b-13.2E0*Math.Sin(4.0E0*a)-Math.Cos(5.0E0*a)-Math.Sin(5.0E0*a)/3.0+.5E0*Math.Sin(6.0E0*a)+.231;
			// At std = 12 the day term is 360 * (0.5 + 0.5) = 360, so any positive b pushes the
			// total past 360 and the next line is needed.
			b=b/240.0E0+360.0E0*(c+0.5E0);
			// Subtracts 360 at most once and only above 360; a result of exactly 360 is kept.
			if(b>360.0E0) b=b-360.0E0;
			return b;
		}

		/// <summary>
		/// Truncates toward zero, so the fraction keeps the sign of the input: frac(2.75) is 0.75,
		/// frac(-1.25) is -0.25.
		/// </summary>
		private double frac(double value) {
			return value - (int)value;
		}

		// Modulo of a by b, taken from the fractional part of a / b.
		private double floatMod(double a, double b) {
			// Because frac keeps the sign, a negative a gives a negative result: floatMod(-1,
			// 29.5) is -1, not 28.5.
			return b * frac(a / b);
		}

		// Computes the Local Mean Sidreal Time for modified julian date and longitude
		private double lmst(double mjd, double lambda) {
			// The longitude's sign is flipped on entry; the later subtraction of lambda/15
			// therefore adds the caller's longitude in hours at 15 degrees per hour.
			lambda = -lambda;
			//-- Mean sidereal time at Greenwich in hours.
			double uk, gmjd;
			int fmjd = (int)mjd;
			gmjd = fmjd;
			// Hours elapsed in the day, taken from the fractional part of the date; T uses only
			// the whole-day part.
			uk = (mjd - fmjd) * 24.0;
			var T = (gmjd - 51544.5) / 36525.0; // centuries since 2000.0
			uk = 6.6973745583 + 1.0027379093 * uk + (8640184.812866 + (0.093104 - 0.0000062 * T) * T) * T / 3600;
			// Reduces the sidereal time to 0 to 24 hours for a positive sum; frac would return a
			// negative value for a negative sum.
			uk = 24.0 * frac((uk-lambda/15.0)/24.0);
			return uk;
		}

		//-- Gregorian calendar date and time to julian date.
		private double toJulian(int y, int m, int d, int uh, int um, int us) {
			// Returns a Julian day number from Gregorian year, month, day and time of day. The
			// floor terms count days for whole years and months, the time of day is added as a
			// fraction of 24 hours, and a fixed offset is applied.
			double a = 100.0 * y + m - 190002.50;
			double rt = 367.0 * y - Math.Floor(7.0 * (y + Math.Floor((m + 9.0) / 12.0)) / 4.0);
			rt = rt + Math.Floor((275.0 * m) / 9.0);
			rt = rt + d;
			rt = rt + ((uh + (um + us / 60.0) / 60.0) / 24.0);
			// Since a always ends in .5 it is never zero; -.5*a/|a| + 0.5 is 0 when a is positive
			// and 1 when negative. For y = 1900, m = 2, a = -0.5 and one day is added; for y =
			// 2000 nothing is added.
			rt = rt + 17210135.0E-1 - .5 * a / Math.Abs(a) + 0.5;
			return rt;
		}

		/// <summary>
		/// Returns an index from 0 to 27 for the moon's age within the cycle, counted from a fixed
		/// reference moment.
		/// </summary>
		public int GetMoonPhase() {
			// calculate
			var start = new DateTime(2015, 5, 18, 4, 13, 0);	// new Moon date.
			// DateTime subtraction ignores Kind, so the unspecified reference moment is treated as
			// UTC.
			var duration = (DateTime.UtcNow-start).TotalDays;
			var phase = floatMod(duration, SynodicMonth);
			// Four bands of about a quarter cycle each. The first maps 0 to 7.4 days onto 0 to 6;
			// the second maps 10 days to 6 + (int)(2.6/7.4*7) = 8. A negative phase fails all
			// three tests and falls to the last line.
			if (phase >= 0 && phase <= 7.4) return (int)((phase/7.4)*6);
			if (phase > 7.4 && phase <= 14.8) return 6 + (int)(((phase-7.4)/7.4)*7);
			if (phase > 14.8 && phase <= 22.1) return 14 + (int)(((phase-14.8)/7.3)*7);
			// Ages above 22.1 days map to 21 and up; the largest age, just under SynodicMonth,
			// gives 21 + (int)(7.43/7.4*6) = 27.
			return 21 + (int)(((phase-22.1)/7.4)*6);
		}

		/// <summary>
		/// Converts a DateTime to a Julian date by adding a fixed offset to its OLE Automation day
		/// count, which includes the time of day as a fraction.
		/// </summary>
		public static double ToJulianDate(DateTime date) {
			var ReferenceDateJ2415018 = 2415018.5;
			return date.ToOADate()+ReferenceDateJ2415018;
		}

		/// <summary>
		/// Computes the moon's ecliptic longitude and latitude from mean arguments in radians plus
		/// periodic correction sums, converts them to a unit vector in equatorial axes, and from it
		/// stores moonDEC in degrees and moonGHA in degrees between 0 and 360.
		/// </summary>
		public void ComputeMoonDEC_GHA() {
			// Compute the position of the moon, then the lunar Greenwich Hour Angle
			var jd = ToJulianDate(DateTime.UtcNow);
			// One unit of ct is 36525 days; each mean argument below is a fraction of a full turn,
			// scaled by 2π except L0, which stays in turns until l_moon.
			var ct = (jd - 2451545.0) / 36525; // centuries since J2000
			var L0 = frac((0.606433 + 1336.855225 * ct)); // mean longitude, in turn
			var l = 2 * Math.PI * frac((0.374897 + 1325.55241 * ct)); // Mean anomaly, rad
			var ls = 2 * Math.PI * frac((0.993133 + 99.997361 * ct)); // Sun's mean anomaly, rad
			var d = 2 * Math.PI * frac((0.827361 + 1236.853086 * ct)); // Diff. long. Moon-Sun, rad
			var f = 2 * Math.PI * frac((0.259086 + 1342.227825 * ct)); // Mean arg. latitude, rad

			// dl sums periodic corrections to the longitude; its units match the divisor 1296000
			// used when it is added to L0.
			var dl = 22640 * Math.Sin(l);
			dl = dl - 4586 * Math.Sin(l - 2 * d);
			dl = dl + 2370 * Math.Sin(2 * d);
			dl = dl + 769 * Math.Sin(2 * l);
			dl = dl - 668 * Math.Sin(ls);
			dl = dl - 412 * Math.Sin(2 * f);
			dl = dl - 212 * Math.Sin(2 * l - 2 * d);
			dl = dl - 206 * Math.Sin(l + ls - 2 * d);
			dl = dl + 192 * Math.Sin(l + 2 * d);
			dl = dl - 165 * Math.Sin(ls - 2 * d);
			dl = dl - 125 * Math.Sin(d);
			dl = dl - 110 * Math.Sin(l + ls);
			dl = dl + 148 * Math.Sin(l - ls);
			dl = dl - 55 * Math.Sin(2 * f - 2 * d);
			// s is the latitude argument f with part of the longitude correction added, divided
			// into radians by 206264.8062.
			var s = f + (dl + 412 * Math.Sin(2 * f) + 541 * Math.Sin(ls)) / (206264.8062);
			var cs = f - 2 * d;
			var bl = -526 * Math.Sin(cs);
			bl += 44 * Math.Sin(l + cs);
			bl -= 31 * Math.Sin(-l + cs);
			bl -= 23 * Math.Sin(ls + cs);
			bl += 11 * Math.Sin(-ls + cs);
			bl -= 25 * Math.Sin(-2 * l + f);
			bl += 21 * Math.Sin(-l + f);
			// Longitude in radians, L0 plus the correction, reduced by frac before scaling by 2π.
			var l_moon = 2 * Math.PI * frac((L0 + dl / 1296000));
			var b_moon = (18520 * Math.Sin(s) + bl) / (206264.8062);

			// A unit vector from latitude b_moon and longitude l_moon; moonpx needs no rotation
			// because the rotation below is about the x axis.
			var coseb = Math.Cos(b_moon);
			var moonpx = coseb * Math.Cos(l_moon);
			var moonpy = coseb * Math.Sin(l_moon);
			var sineb = Math.Sin(b_moon);
			// Rotates the ecliptic vector into equatorial axes with cos ε = 0.917482062 and sin ε
			// = 0.397777156, giving the equatorial y and z components.
			var moonEqY = 0.917482062 * moonpy - 0.397777156 * sineb;
			var moonEqZ = (0.397777156 * moonpy + 0.917482062 * sineb);
			// d2 is the vector's length in the equatorial plane, so atan(moonEqZ/d2) is the
			// arcsine of moonEqZ, giving declination.
			var d2 = Math.Sqrt(1 - moonEqZ * moonEqZ);
			moonDEC = 180.0 / Math.PI * atan(moonEqZ / d2);
			// atan(y/(x + r)) is half the full-circle angle of (x, y), which avoids a quadrant
			// test. Doubling it and converting radians to hours gives the factor 24/π and a right
			// ascension from -12 to 12 hours.
			var alpha = 24.0 / Math.PI * atan(moonEqY / (moonpx + d2));
			moonGHA = 15.0 * (lmst(jd - 2400000.5, 0.0) - alpha);
			// Sidereal time minus alpha gives -180 to 540 degrees after scaling by 15, so one
			// correction in each direction brings it to 0 to 360.
			if (moonGHA < 0) moonGHA += 360.0;
			if (moonGHA > 360) moonGHA -= 360;
		}

		/// <summary>
		/// The sum is the sine of the sun's altitude at the given place; dividing by K scales it to
		/// degree-sized units without an arcsine, so a sine of 0.5 gives about 28.6. sunGHA +
		/// longitude stays within the Cos lookup's range for longitudes from -180 to 180.
		/// </summary>
		public double ComputeSunHeight(double latitude, double longitude) {
			return (sinSunDEC * Sin(latitude) + cosSunDEC * Cos(latitude) * Cos(sunGHA+longitude)) / K;
		}

		/// <summary>
		/// Reads the clock once so date and time of day cannot straddle midnight, then fills all
		/// four sun fields; false uses the start of the current UTC day.
		/// </summary>
		public void ComputeSunDEC_GHA(bool useCurrentTime) {
			var now = DateTime.UtcNow;
			double std;
			// hours of the current UTC day, or midnight
			if (useCurrentTime) {
				// Fractional hours of the UTC day, e.g. 18:30:00 gives 18.5.
				std = (double)now.Hour + now.Minute/60.0 + now.Second/3600.0;
			} else {
				std = 0.0;
			}
			// Day, month and year go in as t, m and j, the order both sun routines expect.
			sunDEC = computeSunDeclination(now.Day, now.Month, now.Year, std);
			sunGHA = computeSunGHA(now.Day, now.Month, now.Year, std);
			// Cached through the half-degree tables, so these carry the table's rounding rather
			// than exact values.
			sinSunDEC = Sin(sunDEC);
			cosSunDEC = Cos(sunDEC);
		}

		// tables of sin and cos for every half degree from -180 to +180 (721 values)
		private double[] SinTable = {
			0.00000E0,-.00873E0,-.01745E0,-.02618E0,-.03490E0,-.04362E0,-.05234E0,-.06105E0,-.06976E0,-.07846E0,-.08716E0,
			-.09585E0,-.10453E0,-.11320E0,-.12187E0,-.13053E0,-.13917E0,-.14781E0,-.15643E0,-.16505E0,-.17365E0,-.18224E0,
			-.19081E0,-.19937E0,-.20791E0,-.21644E0,-.22495E0,-.23345E0,-.24192E0,-.25038E0,-.25882E0,-.26724E0,-.27564E0,
			-.28402E0,-.29237E0,-.30071E0,-.30902E0,-.31730E0,-.32557E0,-.33381E0,-.34202E0,-.35021E0,-.35837E0,-.36650E0,
			-.37461E0,-.38268E0,-.39073E0,-.39875E0,-.40674E0,-.41469E0,-.42262E0,-.43051E0,-.43837E0,-.44620E0,-.45399E0,
			-.46175E0,-.46947E0,-.47716E0,-.48481E0,-.49242E0,-.50000E0,-.50754E0,-.51504E0,-.52250E0,-.52992E0,-.53730E0,
			-.54464E0,-.55194E0,-.55919E0,-.56641E0,-.57358E0,-.58070E0,-.58779E0,-.59482E0,-.60182E0,-.60876E0,-.61566E0,
			-.62251E0,-.62932E0,-.63608E0,-.64279E0,-.64945E0,-.65606E0,-.66262E0,-.66913E0,-.67559E0,-.68200E0,-.68835E0,
			-.69466E0,-.70091E0,-.70711E0,-.71325E0,-.71934E0,-.72537E0,-.73135E0,-.73728E0,-.74314E0,-.74896E0,-.75471E0,
			-.76041E0,-.76604E0,-.77162E0,-.77715E0,-.78261E0,-.78801E0,-.79335E0,-.79864E0,-.80386E0,-.80902E0,-.81412E0,
			-.81915E0,-.82413E0,-.82904E0,-.83389E0,-.83867E0,-.84339E0,-.84805E0,-.85264E0,-.85717E0,-.86163E0,-.86603E0,
			-.87036E0,-.87462E0,-.87882E0,-.88295E0,-.88701E0,-.89101E0,-.89493E0,-.89879E0,-.90259E0,-.90631E0,-.90996E0,
			-.91355E0,-.91706E0,-.92050E0,-.92388E0,-.92718E0,-.93042E0,-.93358E0,-.93667E0,-.93969E0,-.94264E0,-.94552E0,
			-.94832E0,-.95106E0,-.95372E0,-.95630E0,-.95882E0,-.96126E0,-.96363E0,-.96593E0,-.96815E0,-.97030E0,-.97237E0,
			-.97437E0,-.97630E0,-.97815E0,-.97992E0,-.98163E0,-.98325E0,-.98481E0,-.98629E0,-.98769E0,-.98902E0,-.99027E0,
			-.99144E0,-.99255E0,-.99357E0,-.99452E0,-.99540E0,-.99619E0,-.99692E0,-.99756E0,-.99813E0,-.99863E0,-.99905E0,
			-.99939E0,-.99966E0,-.99985E0,-.99996E0,
			-1.00000E0,
			-.99996E0,-.99985E0,-.99966E0,-.99939E0,-.99905E0,-.99863E0,-.99813E0,-.99756E0,-.99692E0,-.99619E0,-.99540E0,
			-.99452E0,-.99357E0,-.99255E0,-.99144E0,-.99027E0,-.98902E0,-.98769E0,-.98629E0,-.98481E0,-.98325E0,-.98163E0,
			-.97992E0,-.97815E0,-.97630E0,-.97437E0,-.97237E0,-.97030E0,-.96815E0,-.96593E0,-.96363E0,-.96126E0,-.95882E0,
			-.95630E0,-.95372E0,-.95106E0,-.94832E0,-.94552E0,-.94264E0,-.93969E0,-.93667E0,-.93358E0,-.93042E0,-.92718E0,
			-.92388E0,-.92050E0,-.91706E0,-.91355E0,-.90996E0,-.90631E0,-.90259E0,-.89879E0,-.89493E0,-.89101E0,-.88701E0,
			-.88295E0,-.87882E0,-.87462E0,-.87036E0,-.86603E0,-.86163E0,-.85717E0,-.85264E0,-.84805E0,-.84339E0,-.83867E0,
			-.83389E0,-.82904E0,-.82413E0,-.81915E0,-.81412E0,-.80902E0,-.80386E0,-.79864E0,-.79335E0,-.78801E0,-.78261E0,
			-.77715E0,-.77162E0,-.76604E0,-.76041E0,-.75471E0,-.74896E0,-.74314E0,-.73728E0,-.73135E0,-.72537E0,-.71934E0,
			-.71325E0,-.70711E0,-.70091E0,-.69466E0,-.68835E0,-.68200E0,-.67559E0,-.66913E0,-.66262E0,-.65606E0,-.64945E0,
			-.64279E0,-.63608E0,-.62932E0,-.62251E0,-.61566E0,-.60876E0,-.60182E0,-.59482E0,-.58779E0,-.58070E0,-.57358E0,
			-.56641E0,-.55919E0,-.55194E0,-.54464E0,-.53730E0,-.52992E0,-.52250E0,-.51504E0,-.50754E0,-.50000E0,-.49242E0,
			-.48481E0,-.47716E0,-.46947E0,-.46175E0,-.45399E0,-.44620E0,-.43837E0,-.43051E0,-.42262E0,-.41469E0,-.40674E0,
			-.39875E0,-.39073E0,-.38268E0,-.37461E0,-.36650E0,-.35837E0,-.35021E0,-.34202E0,-.33381E0,-.32557E0,-.31730E0,
			-.30902E0,-.30071E0,-.29237E0,-.28402E0,-.27564E0,-.26724E0,-.25882E0,-.25038E0,-.24192E0,-.23345E0,-.22495E0,
			-.21644E0,-.20791E0,-.19937E0,-.19081E0,-.18224E0,-.17365E0,-.16505E0,-.15643E0,-.14781E0,-.13917E0,-.13053E0,
			-.12187E0,-.11320E0,-.10453E0,-.09585E0,-.08716E0,-.07846E0,-.06976E0,-.06105E0,-.05234E0,-.04362E0,-.03490E0,
			-.02618E0,-.01745E0,-.00873E0,0.00000E0,0.00873E0,0.01745E0,0.02618E0,0.03490E0,0.04362E0,0.05234E0,0.06105E0,
			0.06976E0,0.07846E0,0.08716E0,0.09585E0,0.10453E0,0.11320E0,0.12187E0,0.13053E0,0.13917E0,0.14781E0,0.15643E0,
			0.16505E0,0.17365E0,0.18224E0,0.19081E0,0.19937E0,0.20791E0,0.21644E0,0.22495E0,0.23345E0,0.24192E0,0.25038E0,
			0.25882E0,0.26724E0,0.27564E0,0.28402E0,0.29237E0,0.30071E0,0.30902E0,0.31730E0,0.32557E0,0.33381E0,0.34202E0,
			0.35021E0,0.35837E0,0.36650E0,0.37461E0,0.38268E0,0.39073E0,0.39875E0,0.40674E0,0.41469E0,0.42262E0,0.43051E0,
			0.43837E0,0.44620E0,0.45399E0,0.46175E0,0.46947E0,0.47716E0,0.48481E0,0.49242E0,0.50000E0,0.50754E0,0.51504E0,
			0.52250E0,0.52992E0,0.53730E0,0.54464E0,0.55194E0,0.55919E0,0.56641E0,0.57358E0,0.58070E0,0.58779E0,0.59482E0,
			0.60182E0,0.60876E0,0.61566E0,0.62251E0,0.62932E0,0.63608E0,0.64279E0,0.64945E0,0.65606E0,0.66262E0,0.66913E0,
			0.67559E0,0.68200E0,0.68835E0,0.69466E0,0.70091E0,0.70711E0,0.71325E0,0.71934E0,0.72537E0,0.73135E0,0.73728E0,
			0.74314E0,0.74896E0,0.75471E0,0.76041E0,0.76604E0,0.77162E0,0.77715E0,0.78261E0,0.78801E0,0.79335E0,0.79864E0,
			0.80386E0,0.80902E0,0.81412E0,0.81915E0,0.82413E0,0.82904E0,0.83389E0,0.83867E0,0.84339E0,0.84805E0,0.85264E0,
			0.85717E0,0.86163E0,0.86603E0,0.87036E0,0.87462E0,0.87882E0,0.88295E0,0.88701E0,0.89101E0,0.89493E0,0.89879E0,
			0.90259E0,0.90631E0,0.90996E0,0.91355E0,0.91706E0,0.92050E0,0.92388E0,0.92718E0,0.93042E0,0.93358E0,0.93667E0,
			0.93969E0,0.94264E0,0.94552E0,0.94832E0,0.95106E0,0.95372E0,0.95630E0,0.95882E0,0.96126E0,0.96363E0,0.96593E0,
			0.96815E0,0.97030E0,0.97237E0,0.97437E0,0.97630E0,0.97815E0,0.97992E0,0.98163E0,0.98325E0,0.98481E0,0.98629E0,
			0.98769E0,0.98902E0,0.99027E0,0.99144E0,0.99255E0,0.99357E0,0.99452E0,0.99540E0,0.99619E0,0.99692E0,0.99756E0,
			0.99813E0,0.99863E0,0.99905E0,0.99939E0,0.99966E0,0.99985E0,0.99996E0,
			1.00000E0,
			0.99996E0,0.99985E0,0.99966E0,0.99939E0,0.99905E0,0.99863E0,0.99813E0,0.99756E0,0.99692E0,0.99619E0,0.99540E0,
			0.99452E0,0.99357E0,0.99255E0,0.99144E0,0.99027E0,0.98902E0,0.98769E0,0.98629E0,0.98481E0,0.98325E0,0.98163E0,
			0.97992E0,0.97815E0,0.97630E0,0.97437E0,0.97237E0,0.97030E0,0.96815E0,0.96593E0,0.96363E0,0.96126E0,0.95882E0,
			0.95630E0,0.95372E0,0.95106E0,0.94832E0,0.94552E0,0.94264E0,0.93969E0,0.93667E0,0.93358E0,0.93042E0,0.92718E0,
			0.92388E0,0.92050E0,0.91706E0,0.91355E0,0.90996E0,0.90631E0,0.90259E0,0.89879E0,0.89493E0,0.89101E0,0.88701E0,
			0.88295E0,0.87882E0,0.87462E0,0.87036E0,0.86603E0,0.86163E0,0.85717E0,0.85264E0,0.84805E0,0.84339E0,0.83867E0,
			0.83389E0,0.82904E0,0.82413E0,0.81915E0,0.81412E0,0.80902E0,0.80386E0,0.79864E0,0.79335E0,0.78801E0,0.78261E0,
			0.77715E0,0.77162E0,0.76604E0,0.76041E0,0.75471E0,0.74896E0,0.74314E0,0.73728E0,0.73135E0,0.72537E0,0.71934E0,
			0.71325E0,0.70711E0,0.70091E0,0.69466E0,0.68835E0,0.68200E0,0.67559E0,0.66913E0,0.66262E0,0.65606E0,0.64945E0,
			0.64279E0,0.63608E0,0.62932E0,0.62251E0,0.61566E0,0.60876E0,0.60182E0,0.59482E0,0.58779E0,0.58070E0,0.57358E0,
			0.56641E0,0.55919E0,0.55194E0,0.54464E0,0.53730E0,0.52992E0,0.52250E0,0.51504E0,0.50754E0,0.50000E0,0.49242E0,
			0.48481E0,0.47716E0,0.46947E0,0.46175E0,0.45399E0,0.44620E0,0.43837E0,0.43051E0,0.42262E0,0.41469E0,0.40674E0,
			0.39875E0,0.39073E0,0.38268E0,0.37461E0,0.36650E0,0.35837E0,0.35021E0,0.34202E0,0.33381E0,0.32557E0,0.31730E0,
			0.30902E0,0.30071E0,0.29237E0,0.28402E0,0.27564E0,0.26724E0,0.25882E0,0.25038E0,0.24192E0,0.23345E0,0.22495E0,
			0.21644E0,0.20791E0,0.19937E0,0.19081E0,0.18224E0,0.17365E0,0.16505E0,0.15643E0,0.14781E0,0.13917E0,0.13053E0,
			0.12187E0,0.11320E0,0.10453E0,0.09585E0,0.08716E0,0.07846E0,0.06976E0,0.06105E0,0.05234E0,0.04362E0,0.03490E0,
			0.02618E0,0.01745E0,0.00873E0,0.00000e0
		};

		/// <summary>
		/// Indexed like SinTable: entry 0 is the cosine of -180, entry 360 of 0 and entry 720 of
		/// 180. Values are rounded to five decimals.
		/// </summary>
		private double[] CosTable = {
			-1.00000E0,-.99996E0,-.99985E0,-.99966E0,-.99939E0,-.99905E0,-.99863E0,-.99813E0,-.99756E0,-.99692E0,-.99619E0,
			-.99540E0,-.99452E0,-.99357E0,-.99255E0,-.99144E0,-.99027E0,-.98902E0,-.98769E0,-.98629E0,-.98481E0,-.98325E0,
			-.98163E0,-.97992E0,-.97815E0,-.97630E0,-.97437E0,-.97237E0,-.97030E0,-.96815E0,-.96593E0,-.96363E0,-.96126E0,
			-.95882E0,-.95630E0,-.95372E0,-.95106E0,-.94832E0,-.94552E0,-.94264E0,-.93969E0,-.93667E0,-.93358E0,-.93042E0,
			-.92718E0,-.92388E0,-.92050E0,-.91706E0,-.91355E0,-.90996E0,-.90631E0,-.90259E0,-.89879E0,-.89493E0,-.89101E0,
			-.88701E0,-.88295E0,-.87882E0,-.87462E0,-.87036E0,-.86603E0,-.86163E0,-.85717E0,-.85264E0,-.84805E0,-.84339E0,
			-.83867E0,-.83389E0,-.82904E0,-.82413E0,-.81915E0,-.81412E0,-.80902E0,-.80386E0,-.79864E0,-.79335E0,-.78801E0,
			-.78261E0,-.77715E0,-.77162E0,-.76604E0,-.76041E0,-.75471E0,-.74896E0,-.74314E0,-.73728E0,-.73135E0,-.72537E0,
			-.71934E0,-.71325E0,-.70711E0,-.70091E0,-.69466E0,-.68835E0,-.68200E0,-.67559E0,-.66913E0,-.66262E0,-.65606E0,
			-.64945E0,-.64279E0,-.63608E0,-.62932E0,-.62251E0,-.61566E0,-.60876E0,-.60182E0,-.59482E0,-.58779E0,-.58070E0,
			-.57358E0,-.56641E0,-.55919E0,-.55194E0,-.54464E0,-.53730E0,-.52992E0,-.52250E0,-.51504E0,-.50754E0,-.50000E0,
			-.49242E0,-.48481E0,-.47716E0,-.46947E0,-.46175E0,-.45399E0,-.44620E0,-.43837E0,-.43051E0,-.42262E0,-.41469E0,
			-.40674E0,-.39875E0,-.39073E0,-.38268E0,-.37461E0,-.36650E0,-.35837E0,-.35021E0,-.34202E0,-.33381E0,-.32557E0,
			-.31730E0,-.30902E0,-.30071E0,-.29237E0,-.28402E0,-.27564E0,-.26724E0,-.25882E0,-.25038E0,-.24192E0,-.23345E0,
			-.22495E0,-.21644E0,-.20791E0,-.19937E0,-.19081E0,-.18224E0,-.17365E0,-.16505E0,-.15643E0,-.14781E0,-.13917E0,
			-.13053E0,-.12187E0,-.11320E0,-.10453E0,-.09585E0,-.08716E0,-.07846E0,-.06976E0,-.06105E0,-.05234E0,-.04362E0,
			-.03490E0,-.02618E0,-.01745E0,-.00873E0,0.00000E0,0.00873E0,0.01745E0,0.02618E0,0.03490E0,0.04362E0,0.05234E0,
			0.06105E0,0.06976E0,0.07846E0,0.08716E0,0.09585E0,0.10453E0,0.11320E0,0.12187E0,0.13053E0,0.13917E0,0.14781E0,
			0.15643E0,0.16505E0,0.17365E0,0.18224E0,0.19081E0,0.19937E0,0.20791E0,0.21644E0,0.22495E0,0.23345E0,0.24192E0,
			0.25038E0,0.25882E0,0.26724E0,0.27564E0,0.28402E0,0.29237E0,0.30071E0,0.30902E0,0.31730E0,0.32557E0,0.33381E0,
			0.34202E0,0.35021E0,0.35837E0,0.36650E0,0.37461E0,0.38268E0,0.39073E0,0.39875E0,0.40674E0,0.41469E0,0.42262E0,
			0.43051E0,0.43837E0,0.44620E0,0.45399E0,0.46175E0,0.46947E0,0.47716E0,0.48481E0,0.49242E0,0.50000E0,0.50754E0,
			0.51504E0,0.52250E0,0.52992E0,0.53730E0,0.54464E0,0.55194E0,0.55919E0,0.56641E0,0.57358E0,0.58070E0,0.58779E0,
			0.59482E0,0.60182E0,0.60876E0,0.61566E0,0.62251E0,0.62932E0,0.63608E0,0.64279E0,0.64945E0,0.65606E0,0.66262E0,
			0.66913E0,0.67559E0,0.68200E0,0.68835E0,0.69466E0,0.70091E0,0.70711E0,0.71325E0,0.71934E0,0.72537E0,0.73135E0,
			0.73728E0,0.74314E0,0.74896E0,0.75471E0,0.76041E0,0.76604E0,0.77162E0,0.77715E0,0.78261E0,0.78801E0,0.79335E0,
			0.79864E0,0.80386E0,0.80902E0,0.81412E0,0.81915E0,0.82413E0,0.82904E0,0.83389E0,0.83867E0,0.84339E0,0.84805E0,
			0.85264E0,0.85717E0,0.86163E0,0.86603E0,0.87036E0,0.87462E0,0.87882E0,0.88295E0,0.88701E0,0.89101E0,0.89493E0,
			0.89879E0,0.90259E0,0.90631E0,0.90996E0,0.91355E0,0.91706E0,0.92050E0,0.92388E0,0.92718E0,0.93042E0,0.93358E0,
			0.93667E0,0.93969E0,0.94264E0,0.94552E0,0.94832E0,0.95106E0,0.95372E0,0.95630E0,0.95882E0,0.96126E0,0.96363E0,
			0.96593E0,0.96815E0,0.97030E0,0.97237E0,0.97437E0,0.97630E0,0.97815E0,0.97992E0,0.98163E0,0.98325E0,0.98481E0,
			0.98629E0,0.98769E0,0.98902E0,0.99027E0,0.99144E0,0.99255E0,0.99357E0,0.99452E0,0.99540E0,0.99619E0,0.99692E0,
			0.99756E0,0.99813E0,0.99863E0,0.99905E0,0.99939E0,0.99966E0,0.99985E0,0.99996E0,
			1.00000E0,
			0.99996E0,0.99985E0,0.99966E0,0.99939E0,0.99905E0,0.99863E0,0.99813E0,0.99756E0,0.99692E0,0.99619E0,0.99540E0,
			0.99452E0,0.99357E0,0.99255E0,0.99144E0,0.99027E0,0.98902E0,0.98769E0,0.98629E0,0.98481E0,0.98325E0,0.98163E0,
			0.97992E0,0.97815E0,0.97630E0,0.97437E0,0.97237E0,0.97030E0,0.96815E0,0.96593E0,0.96363E0,0.96126E0,0.95882E0,
			0.95630E0,0.95372E0,0.95106E0,0.94832E0,0.94552E0,0.94264E0,0.93969E0,0.93667E0,0.93358E0,0.93042E0,0.92718E0,
			0.92388E0,0.92050E0,0.91706E0,0.91355E0,0.90996E0,0.90631E0,0.90259E0,0.89879E0,0.89493E0,0.89101E0,0.88701E0,
			0.88295E0,0.87882E0,0.87462E0,0.87036E0,0.86603E0,0.86163E0,0.85717E0,0.85264E0,0.84805E0,0.84339E0,0.83867E0,
			0.83389E0,0.82904E0,0.82413E0,0.81915E0,0.81412E0,0.80902E0,0.80386E0,0.79864E0,0.79335E0,0.78801E0,0.78261E0,
			0.77715E0,0.77162E0,0.76604E0,0.76041E0,0.75471E0,0.74896E0,0.74314E0,0.73728E0,0.73135E0,0.72537E0,0.71934E0,
			0.71325E0,0.70711E0,0.70091E0,0.69466E0,0.68835E0,0.68200E0,0.67559E0,0.66913E0,0.66262E0,0.65606E0,0.64945E0,
			0.64279E0,0.63608E0,0.62932E0,0.62251E0,0.61566E0,0.60876E0,0.60182E0,0.59482E0,0.58779E0,0.58070E0,0.57358E0,
			0.56641E0,0.55919E0,0.55194E0,0.54464E0,0.53730E0,0.52992E0,0.52250E0,0.51504E0,0.50754E0,0.50000E0,0.49242E0,
			0.48481E0,0.47716E0,0.46947E0,0.46175E0,0.45399E0,0.44620E0,0.43837E0,0.43051E0,0.42262E0,0.41469E0,0.40674E0,
			0.39875E0,0.39073E0,0.38268E0,0.37461E0,0.36650E0,0.35837E0,0.35021E0,0.34202E0,0.33381E0,0.32557E0,0.31730E0,
			0.30902E0,0.30071E0,0.29237E0,0.28402E0,0.27564E0,0.26724E0,0.25882E0,0.25038E0,0.24192E0,0.23345E0,0.22495E0,
			0.21644E0,0.20791E0,0.19937E0,0.19081E0,0.18224E0,0.17365E0,0.16505E0,0.15643E0,0.14781E0,0.13917E0,0.13053E0,
			0.12187E0,0.11320E0,0.10453E0,0.09585E0,0.08716E0,0.07846E0,0.06976E0,0.06105E0,0.05234E0,0.04362E0,0.03490E0,
			0.02618E0,0.01745E0,0.00873E0,0.00000E0,
			-.00873E0,-.01745E0,-.02618E0,-.03490E0,-.04362E0,-.05234E0,-.06105E0,-.06976E0,-.07846E0,-.08716E0,-.09585E0,
			-.10453E0,-.11320E0,-.12187E0,-.13053E0,-.13917E0,-.14781E0,-.15643E0,-.16505E0,-.17365E0,-.18224E0,-.19081E0,
			-.19937E0,-.20791E0,-.21644E0,-.22495E0,-.23345E0,-.24192E0,-.25038E0,-.25882E0,-.26724E0,-.27564E0,-.28402E0,
			-.29237E0,-.30071E0,-.30902E0,-.31730E0,-.32557E0,-.33381E0,-.34202E0,-.35021E0,-.35837E0,-.36650E0,-.37461E0,
			-.38268E0,-.39073E0,-.39875E0,-.40674E0,-.41469E0,-.42262E0,-.43051E0,-.43837E0,-.44620E0,-.45399E0,-.46175E0,
			-.46947E0,-.47716E0,-.48481E0,-.49242E0,-.50000E0,-.50754E0,-.51504E0,-.52250E0,-.52992E0,-.53730E0,-.54464E0,
			-.55194E0,-.55919E0,-.56641E0,-.57358E0,-.58070E0,-.58779E0,-.59482E0,-.60182E0,-.60876E0,-.61566E0,-.62251E0,
			-.62932E0,-.63608E0,-.64279E0,-.64945E0,-.65606E0,-.66262E0,-.66913E0,-.67559E0,-.68200E0,-.68835E0,-.69466E0,
			-.70091E0,-.70711E0,-.71325E0,-.71934E0,-.72537E0,-.73135E0,-.73728E0,-.74314E0,-.74896E0,-.75471E0,-.76041E0,
			-.76604E0,-.77162E0,-.77715E0,-.78261E0,-.78801E0,-.79335E0,-.79864E0,-.80386E0,-.80902E0,-.81412E0,-.81915E0,
			-.82413E0,-.82904E0,-.83389E0,-.83867E0,-.84339E0,-.84805E0,-.85264E0,-.85717E0,-.86163E0,-.86603E0,-.87036E0,
			-.87462E0,-.87882E0,-.88295E0,-.88701E0,-.89101E0,-.89493E0,-.89879E0,-.90259E0,-.90631E0,-.90996E0,-.91355E0,
			-.91706E0,-.92050E0,-.92388E0,-.92718E0,-.93042E0,-.93358E0,-.93667E0,-.93969E0,-.94264E0,-.94552E0,-.94832E0,
			-.95106E0,-.95372E0,-.95630E0,-.95882E0,-.96126E0,-.96363E0,-.96593E0,-.96815E0,-.97030E0,-.97237E0,-.97437E0,
			-.97630E0,-.97815E0,-.97992E0,-.98163E0,-.98325E0,-.98481E0,-.98629E0,-.98769E0,-.98902E0,-.99027E0,-.99144E0,
			-.99255E0,-.99357E0,-.99452E0,-.99540E0,-.99619E0,-.99692E0,-.99756E0,-.99813E0,-.99863E0,-.99905E0,-.99939E0,
			-.99966E0,-.99985E0,-.99996E0,
			-1.00000E0
		};
	}
}
