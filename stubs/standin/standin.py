#!/usr/bin/env python3
"""WorldClock's HTTPS stand-in (a replacement for the outside web services).

An HTTP proxy on 127.0.0.1 that answers the web services the program calls, so the program reaches
them unchanged through http_proxy/https_proxy:
 - plain http requests with an absolute URL (http://api.geonames.org/...) are answered directly;
 - CONNECT host:443 for a host in HOSTS is answered by ending TLS here with a certificate for the
   known hosts, signed by the stand-in's own CA (made with openssl at the first start), and the
   requests inside the tunnel are answered by host and path;
 - any other host gets 502 (there is no outside network).
Every answer is computed from the request: places come from a small gazetteer searched by the query
text, the weather from the place, the date and the units asked for (the same input gives the same
weather). Nothing is recalled from the real services; shapes follow what the program reads.

Google: the sign-in (consent page, code and refresh token exchanges) and the Calendar API, with
calendars and events kept in memory per account and created only through the API.
Microsoft: what MSAL asks of the sign-in (instance discovery, OpenID configuration, the authorisation
page, the device code flow, tokens with id_token and client_info) and the Graph calendar calls
(calendars, calendar groups, calendar view with paging, creating calendars and events), kept in
memory per user and created only through the API.

Alerts: Quebec City (with a French area), Juneau and Auckland always have one, typed after the day's
weather; no other place has alerts.

Usage: standin.py [--port N] [--dir CA_FOLDER]     (stubs/standin/run starts it for a command)
The stand-in also answers http://worldclock-standin/ca.pem (its CA) and / (the hosts it knows).
"""
import argparse
import base64
import datetime as dt
import fcntl
import hashlib
import json
import math
import os
import socketserver
import ssl
import subprocess
import sys
import threading
import time
import unicodedata
import uuid
import zoneinfo
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlencode, urlsplit
from xml.sax.saxutils import escape as xesc, quoteattr

HERE = os.path.dirname(os.path.abspath(__file__))
UTC = dt.timezone.utc

# region Gazetteer

# name | admin | admin code | country | country code | lat | lon | IANA zone | AccuWeather key |
# weather.com code | geonames id | postal code | alert
GAZETTEER_TEXT = """
Montreal|Quebec|QC|Canada|CA|45.50884|-73.58781|America/Toronto|56186|CAXX0301|6077243|H2Y|
Québec|Quebec|QC|Canada|CA|46.81228|-71.21454|America/Toronto|46395|CAXX0385|6325494|G1R|alert
Toronto|Ontario|ON|Canada|CA|43.70011|-79.4163|America/Toronto|55488|CAXX0504|6167865|M5H|
Vancouver|British Columbia|BC|Canada|CA|49.24966|-123.11934|America/Vancouver|53286|CAXX0518|6173331|V6B|
London|Ontario|ON|Canada|CA|42.98339|-81.23304|America/Toronto|55489|CAXX0253|6058560|N6A|
New York|New York|NY|United States|US|40.71427|-74.00597|America/New_York|349727|USNY0996|5128581|10001|
Los Angeles|California|CA|United States|US|34.05223|-118.24368|America/Los_Angeles|347625|USCA0638|5368361|90001|
Chicago|Illinois|IL|United States|US|41.85003|-87.65005|America/Chicago|348308|USIL0225|4887398|60601|
Springfield|Illinois|IL|United States|US|39.80172|-89.64371|America/Chicago|328673|USIL1116|4250542|62701|
Springfield|Massachusetts|MA|United States|US|42.10148|-72.58981|America/New_York|329499|USMA0423|4951788|01101|
Miami|Florida|FL|United States|US|25.77427|-80.19366|America/New_York|347936|USFL0316|4164138|33101|
Denver|Colorado|CO|United States|US|39.73915|-104.9847|America/Denver|347810|USCO0105|5419384|80201|
Juneau|Alaska|AK|United States|US|58.30194|-134.41972|America/Juneau|331734|USAK0116|5554072|99801|alert
Honolulu|Hawaii|HI|United States|US|21.30694|-157.85833|Pacific/Honolulu|348211|USHI0026|5856195|96801|
Mexico City|Mexico City|CMX|Mexico|MX|19.42847|-99.12766|America/Mexico_City|242560|MXDF0132|3530597|06000|
São Paulo|Sao Paulo|SP|Brazil|BR|-23.5475|-46.63611|America/Sao_Paulo|45881|BRXX0232|3448439|01000|
Buenos Aires|Buenos Aires F.D.|C|Argentina|AR|-34.61315|-58.37723|America/Argentina/Buenos_Aires|7894|ARBA0009|3435910|C1000|
London|England|ENG|United Kingdom|GB|51.50853|-0.12574|Europe/London|328328|UKXX0085|2643743|EC1A|
Paris|Île-de-France|IDF|France|FR|48.85341|2.3488|Europe/Paris|623|FRXX0076|2988507|75001|
Berlin|Berlin|BE|Germany|DE|52.52437|13.41053|Europe/Berlin|178087|GMXX0007|2950159|10115|
Madrid|Madrid|MD|Spain|ES|40.4165|-3.70256|Europe/Madrid|308526|SPXX0050|3117735|28001|
Rome|Lazio|LAZ|Italy|IT|41.89193|12.51133|Europe/Rome|213490|ITXX0067|3169070|00100|
Reykjavik|Capital Region|1|Iceland|IS|64.13548|-21.89541|Atlantic/Reykjavik|190390|ICXX0002|3413829|101|
Moscow|Moscow|MOW|Russia|RU|55.75222|37.61556|Europe/Moscow|294021|RSXX0063|524901|101000|
Cairo|Cairo|C|Egypt|EG|30.06263|31.24967|Africa/Cairo|127164|EGXX0004|360630|11511|
Nairobi|Nairobi County|30|Kenya|KE|-1.28333|36.81667|Africa/Nairobi|224758|KEXX0009|184745|00100|
Johannesburg|Gauteng|GT|South Africa|ZA|-26.20227|28.04363|Africa/Johannesburg|305448|SFXX0023|993800|2000|
Dubai|Dubai|DU|United Arab Emirates|AE|25.07725|55.30927|Asia/Dubai|323091|AEXX0004|292223|00000|
Mumbai|Maharashtra|MH|India|IN|19.07283|72.88261|Asia/Kolkata|204842|INXX0087|1275339|400001|
Beijing|Beijing|BJ|China|CN|39.9075|116.39723|Asia/Shanghai|101924|CHXX0008|1816670|100000|
Tokyo|Tokyo|13|Japan|JP|35.6895|139.69171|Asia/Tokyo|226396|JAXX0085|1850147|100-0001|
Seoul|Seoul|11|South Korea|KR|37.566|126.9784|Asia/Seoul|226081|KSXX0037|1835848|04524|
Singapore|||Singapore|SG|1.28967|103.85007|Asia/Singapore|300597|SNXX0006|1880252|018989|
Sydney|New South Wales|NSW|Australia|AU|-33.86785|151.20732|Australia/Sydney|22889|ASXX0112|2147714|2000|
Auckland|Auckland|AUK|New Zealand|NZ|-36.84853|174.76349|Pacific/Auckland|252066|NZXX0003|2193733|1010|alert
"""

PLACES = []
for _line in GAZETTEER_TEXT.strip().splitlines():
    _f = _line.split("|")
    PLACES.append({"name": _f[0], "admin": _f[1], "admin_code": _f[2], "country": _f[3], "cc": _f[4],
                   "lat": float(_f[5]), "lon": float(_f[6]), "tz": _f[7], "awkey": _f[8], "twc": _f[9],
                   "geoid": int(_f[10]), "postal": _f[11], "alert": _f[12] == "alert"})


def fold(text):
    """Lower case without accents, for searching."""
    text = unicodedata.normalize("NFKD", text or "")
    return "".join(c for c in text if not unicodedata.combining(c)).lower().strip()


def search_places(query):
    """Places whose name holds the text before the first comma; the parts after it must be found in
    the place's region, country or country code."""
    parts = [fold(p) for p in (query or "").split(",")]
    if not parts[0]:
        return []
    found = []
    for p in PLACES:
        rest = [fold(p["admin"]), fold(p["admin_code"]), fold(p["country"]), fold(p["cc"])]
        if parts[0] in fold(p["name"]) and all(any(q in r for r in rest if r) for q in parts[1:] if q):
            found.append(p)
    return found


def place_by(field, value):
    value = (value or "").strip().lower()
    return next((p for p in PLACES if str(p[field]).lower() == value), None)


def distance_km(lat1, lon1, lat2, lon2):
    p1, p2 = math.radians(lat1), math.radians(lat2)
    a = math.sin((p2 - p1) / 2) ** 2 + math.cos(p1) * math.cos(p2) * math.sin(math.radians(lon2 - lon1) / 2) ** 2
    return 12742 * math.asin(math.sqrt(min(1.0, a)))


def zone_at(lat, lon):
    """The zone of the nearest gazetteer place within 400 km, else the whole-hour Etc/GMT zone of
    the longitude."""
    best = min(PLACES, key=lambda p: distance_km(lat, lon, p["lat"], p["lon"]))
    if distance_km(lat, lon, best["lat"], best["lon"]) <= 400:
        return best["tz"], best
    hours = int(round(lon / 15.0))
    return ("Etc/GMT" if hours == 0 else "Etc/GMT%+d" % -hours), None


def zone(name):
    try:
        return zoneinfo.ZoneInfo(name)
    except Exception:
        return None

# endregion

# region Weather model


def rnd(*parts):
    """A number in [0, 1) fixed by the parts."""
    h = hashlib.sha256("|".join(str(p) for p in parts).encode()).digest()
    return int.from_bytes(h[:8], "big") / 2.0 ** 64


def sun_times(lat, lon, day):
    """Sunrise and sunset (UTC datetimes) on a local date; the sunrise equation. In polar day or
    night both are set around local solar noon."""
    n = (day - dt.date(2000, 1, 1)).days + 0.0008
    jstar = n - lon / 360.0
    m = (357.5291 + 0.98560028 * jstar) % 360
    mr = math.radians(m)
    c = 1.9148 * math.sin(mr) + 0.02 * math.sin(2 * mr) + 0.0003 * math.sin(3 * mr)
    lam = math.radians((m + c + 180 + 102.9372) % 360)
    transit = jstar + 0.0053 * math.sin(mr) - 0.0069 * math.sin(2 * lam)
    decl = math.asin(math.sin(lam) * math.sin(math.radians(23.4397)))
    phi = math.radians(lat)
    cosw = (math.sin(math.radians(-0.833)) - math.sin(phi) * math.sin(decl)) / (math.cos(phi) * math.cos(decl))
    w = math.degrees(math.acos(max(-1.0, min(1.0, cosw)))) / 360.0
    if cosw >= 1:
        w = 1 / 1440.0                          # polar night: a minute of day
    elif cosw <= -1:
        w = 0.4993                              # polar day: almost the whole day
    noon = dt.datetime(2000, 1, 1, 12, tzinfo=UTC) + dt.timedelta(days=transit)
    return noon - dt.timedelta(days=w), noon + dt.timedelta(days=w), math.degrees(decl)


# Conditions: key -> (day phrase, night phrase); what each provider calls them is in the tables below.
CONDITIONS = {
    "clear": ("Sunny", "Clear"), "mostlyclear": ("Mostly sunny", "Mostly clear"),
    "partly": ("Partly sunny", "Partly cloudy"), "mostlycloudy": ("Mostly cloudy", "Mostly cloudy"),
    "cloudy": ("Cloudy", "Cloudy"), "fog": ("Fog", "Fog"), "showers": ("Showers", "Showers"),
    "rain": ("Rain", "Rain"), "tstorm": ("Thunderstorms", "Thunderstorms"),
    "flurries": ("Flurries", "Flurries"), "snow": ("Snow", "Snow"), "mixed": ("Rain and snow", "Rain and snow"),
}


def condition(pop, tmax, tmin, r):
    if pop >= 60:
        if tmax <= 0:
            return "snow" if pop >= 80 else "flurries"
        if tmin < 0 and r < 0.5:
            return "mixed"
        if tmax >= 24 and pop >= 70:
            return "tstorm"
        return "rain" if pop >= 80 else "showers"
    if pop >= 40:
        return "cloudy" if r < 0.5 else "mostlycloudy"
    if r < 0.06:
        return "fog"
    return ["clear", "mostlyclear", "partly", "mostlycloudy"][min(3, int((r - 0.06) / 0.235))]


def day_weather(lat, lon, day):
    """The metric weather of a place on a local date: temperatures from the latitude and the day of
    the year, the rest from a wobble fixed by place and date."""
    key = "%.2f,%.2f,%s" % (lat, lon, day.isoformat())
    alat = abs(lat)
    season = math.cos(2 * math.pi * (day.timetuple().tm_yday - 197) / 365.25) * (1 if lat >= 0 else -1)
    tmean = 27 - 0.55 * max(0.0, alat - 15) + (1 + 0.2 * alat) * season + (rnd(key, "t") - 0.5) * 8
    spread = 6 + 6 * rnd(key, "s")
    tmax, tmin = tmean + spread / 2, tmean - spread / 2
    pop = int(rnd(key, "p") ** 1.6 * 10) * 10
    pop_n = int(rnd(key, "pn") ** 1.6 * 10) * 10
    cond = condition(pop, tmax, tmin, rnd(key, "c"))
    cond_n = condition(pop_n, tmin + 2, tmin, rnd(key, "cn"))
    wind = 4 + 30 * rnd(key, "w") ** 2 + (12 if cond == "tstorm" else 0)
    wind_n = 3 + 22 * rnd(key, "wn") ** 2
    rise, sset, decl = sun_times(lat, lon, day)
    elev = 90 - abs(lat - decl)
    cloud = {"clear": 1.0, "mostlyclear": 0.9, "partly": 0.75, "mostlycloudy": 0.5}.get(cond, 0.3)
    wet = cond in ("showers", "rain", "tstorm", "flurries", "snow", "mixed")
    return {
        "tmax": tmax, "tmin": tmin, "pop": pop, "pop_n": pop_n, "cond": cond, "cond_n": cond_n,
        "wind": wind, "gust": wind * (1.4 + 0.4 * rnd(key, "g")), "wind_n": wind_n,
        "gust_n": wind_n * (1.4 + 0.4 * rnd(key, "gn")),
        "dir": int(rnd(key, "d") * 360), "dir_n": int(rnd(key, "dn") * 360),
        "hum": int(max(15, min(100, 40 + 0.5 * pop + (rnd(key, "h") - 0.5) * 20))),
        "hum_n": int(max(15, min(100, 55 + 0.4 * pop_n + (rnd(key, "hn") - 0.5) * 20))),
        "pres": 1013 + (rnd(key, "pr") - 0.5) * 30 - pop * 0.08,
        "vis": {"fog": 0.8, "snow": 3.0, "flurries": 6.0, "mixed": 5.0, "rain": 8.0, "tstorm": 6.0}.get(cond, 16.1),
        "uv": int(round(max(0.0, 12.5 * math.sin(math.radians(max(0.0, elev))) ** 2.5) * cloud)),
        "rain": round(rnd(key, "r") * pop / 6.0, 1) if wet else 0.0,
        "rain_n": round(rnd(key, "rn") * pop_n / 6.0, 1) if pop_n >= 60 else 0.0,
        "rise": rise, "set": sset,
    }


def local_days(tz, count=10):
    today = dt.datetime.now(tz).date()
    return [today + dt.timedelta(days=i) for i in range(count)]


def feels_like(t, wind, hum):
    if t <= 10 and wind > 4.8:
        return 13.12 + 0.6215 * t - 11.37 * wind ** 0.16 + 0.3965 * t * wind ** 0.16
    if t >= 27:
        return t + (hum - 40) / 8.0
    return t


def dew_point(t, hum):
    g = math.log(max(hum, 1) / 100.0) + 17.62 * t / (243.12 + t)
    return 243.12 * g / (17.62 - g)


def current_weather(lat, lon, tz):
    """The metric weather now (fixed within the hour): temperature between the day's low at 05:00
    and high at 15:00, day or night conditions by the sun."""
    now = dt.datetime.now(tz).replace(minute=0, second=0, microsecond=0)
    d = day_weather(lat, lon, now.date())
    lo_next = day_weather(lat, lon, now.date() + dt.timedelta(days=1))["tmin"]
    lo_prev = day_weather(lat, lon, now.date() - dt.timedelta(days=1))["tmax"]
    h = now.hour
    if 5 <= h <= 15:
        t = d["tmin"] + (d["tmax"] - d["tmin"]) * (1 - math.cos(math.pi * (h - 5) / 10)) / 2
    elif h > 15:
        t = d["tmax"] - (d["tmax"] - lo_next) * (h - 15) / 14.0
    else:
        t = lo_prev - (lo_prev - d["tmin"]) * (h + 9) / 14.0
    daylight = d["rise"] <= now.astimezone(UTC) <= d["set"]
    wind = d["wind"] if daylight else d["wind_n"]
    hum = d["hum"] if daylight else d["hum_n"]
    c = dict(d, time=now, temp=t, daylight=daylight, now_cond=d["cond"] if daylight else d["cond_n"],
             now_wind=wind, now_gust=d["gust"] if daylight else d["gust_n"], now_dir=d["dir"] if daylight else d["dir_n"],
             now_hum=hum, now_pop=d["pop"] if daylight else d["pop_n"], feels=feels_like(t, wind, hum),
             dew=dew_point(t, hum), now_uv=int(d["uv"] * max(0.0, math.sin(math.pi * (h - 6) / 12))) if daylight else 0)
    c["trend"] = ["Falling", "Steady", "Rising"][int(rnd(lat, lon, now.isoformat(), "trend") * 3)]
    c["precip"] = d["rain"] / 4.0 if c["now_cond"] in ("showers", "rain", "tstorm", "mixed", "flurries", "snow") else 0.0
    return c


CARDINALS = ["N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW"]
DAY_NAMES = ["Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"]


def cardinal(deg):
    return CARDINALS[int((deg % 360) / 22.5 + 0.5) % 16]


def uv_text(uv):
    return "Low" if uv <= 2 else "Moderate" if uv <= 5 else "High" if uv <= 7 else "Very High" if uv <= 10 else "Extreme"


def f_of(c):
    return c * 9 / 5.0 + 32


def mph(kmh):
    return kmh * 0.621371


def inhg(mb):
    return mb * 0.02953


def alert_for(place, tz):
    """The alert of a place flagged in the gazetteer, typed after today's weather; None elsewhere."""
    if not place or not place["alert"]:
        return None
    today = dt.datetime.now(tz).date()
    d = day_weather(place["lat"], place["lon"], today)
    if d["cond"] == "tstorm":
        kind = ("Severe Thunderstorm Watch", "Veille d'orages violents", "Conditions are favourable for thunderstorms with strong winds.")
    elif d["tmax"] >= 30:
        kind = ("Heat Warning", "Avertissement de chaleur", "Very hot and humid conditions are expected.")
    elif d["tmin"] <= -20:
        kind = ("Extreme Cold Warning", "Avertissement de froid extrême", "Very cold wind chill values are expected.")
    elif d["cond"] in ("snow", "flurries", "mixed"):
        kind = ("Winter Weather Advisory", "Avertissement de neige", "Snow is expected; roads may be slippery.")
    elif d["gust"] >= 50:
        kind = ("Wind Warning", "Avertissement de vent", "Strong winds that may cause damage are expected.")
    else:
        kind = ("Special Weather Statement", "Bulletin météorologique spécial", "Changeable weather is expected.")
    start = dt.datetime.combine(today, dt.time(0, 0), tz)
    end = start + dt.timedelta(days=2) - dt.timedelta(minutes=1)
    detail = "%s Highs near %d°C, lows near %d°C, winds gusting to %d km/h." % (kind[2], round(d["tmax"]), round(d["tmin"]), round(d["gust"]))
    ident = int(rnd(place["awkey"], today.isoformat(), kind[0]) * 9e8) + 10 ** 8
    return {"id": ident, "event": kind[0], "event_fr": kind[1], "text": detail, "start": start, "end": end}

# endregion

# region Responses


class Reply(Exception):
    """An answer other than 200, raised from a service."""

    def __init__(self, status, body, ctype="application/json", headers=None):
        Exception.__init__(self, status)
        self.status, self.body, self.ctype, self.headers = status, body, ctype, headers or {}


def jdump(obj):
    return json.dumps(obj, separators=(",", ":"), ensure_ascii=False)


def r1(x):
    return round(x, 1)


def iso(t):
    return t.isoformat(timespec="seconds")


def iso_z(t):
    return t.astimezone(UTC).strftime("%Y-%m-%dT%H:%M:%SZ")


def clock12(t):
    return "%d:%02d %s" % ((t.hour % 12) or 12, t.minute, "AM" if t.hour < 12 else "PM")


def arg(req, name, default=""):
    return req["query"].get(name, [default])[0]

# endregion

# region AccuWeather (API, forecastfox feed, samsung feed)

AW_ICONS = {"clear": (1, 33), "mostlyclear": (2, 34), "partly": (3, 35), "mostlycloudy": (6, 38), "cloudy": (7, 7),
            "fog": (11, 11), "showers": (12, 12), "rain": (18, 18), "tstorm": (15, 15), "flurries": (19, 19),
            "snow": (22, 22), "mixed": (29, 29)}


def aw_phrase(cond, night=False):
    return CONDITIONS[cond][1 if night else 0]


def aw_place(key):
    p = place_by("awkey", key)
    if not p:
        raise Reply(400, jdump({"Code": "400", "Message": "Invalid location key: %s" % key, "Reference": "/"}))
    return p, zone(p["tz"])


def aw_need_key(req):
    if not arg(req, "apikey"):
        raise Reply(401, jdump({"Code": "Unauthorized", "Message": "Api Authorization failed", "Reference": req["path"]}))


def aw_location(p):
    tz = zone(p["tz"])
    off = dt.datetime.now(tz).utcoffset().total_seconds() / 3600.0
    return {"Version": 1, "Key": p["awkey"], "Type": "City", "Rank": 20, "LocalizedName": p["name"], "EnglishName": p["name"],
            "PrimaryPostalCode": p["postal"],
            "Country": {"ID": p["cc"], "LocalizedName": p["country"], "EnglishName": p["country"]},
            "AdministrativeArea": {"ID": p["admin_code"], "LocalizedName": p["admin"], "EnglishName": p["admin"]},
            "TimeZone": {"Code": dt.datetime.now(tz).tzname(), "Name": p["tz"], "GmtOffset": off},
            "GeoPosition": {"Latitude": p["lat"], "Longitude": p["lon"]}}


def feel_phrase(c):
    return "Cold" if c < 0 else "Chilly" if c < 10 else "Pleasant" if c < 24 else "Warm" if c < 30 else "Hot"


def mi(metric, imperial, munit, iunit, mtype, itype):
    return {"Metric": {"Value": metric, "Unit": munit, "UnitType": mtype}, "Imperial": {"Value": imperial, "Unit": iunit, "UnitType": itype}}


def aw_current(p, tz):
    c = current_weather(p["lat"], p["lon"], tz)
    night = not c["daylight"]
    feels_phrase = feel_phrase(c["feels"])
    realfeel = mi(r1(c["feels"]), round(f_of(c["feels"])), "C", "F", 17, 18)
    realfeel["Metric"]["Phrase"] = realfeel["Imperial"]["Phrase"] = feels_phrase
    return [{
        "LocalObservationDateTime": iso(c["time"]), "EpochTime": int(c["time"].timestamp()),
        "WeatherText": aw_phrase(c["now_cond"], night), "WeatherIcon": AW_ICONS[c["now_cond"]][1 if night else 0],
        "HasPrecipitation": c["precip"] > 0, "IsDayTime": c["daylight"],
        "Temperature": mi(r1(c["temp"]), round(f_of(c["temp"])), "C", "F", 17, 18),
        "RealFeelTemperature": realfeel,
        "RelativeHumidity": c["now_hum"],
        "DewPoint": mi(r1(c["dew"]), round(f_of(c["dew"])), "C", "F", 17, 18),
        "Wind": {"Direction": {"Degrees": c["now_dir"], "Localized": cardinal(c["now_dir"]), "English": cardinal(c["now_dir"])},
                 "Speed": mi(r1(c["now_wind"]), r1(mph(c["now_wind"])), "km/h", "mi/h", 7, 9)},
        "WindGust": {"Speed": mi(r1(c["now_gust"]), r1(mph(c["now_gust"])), "km/h", "mi/h", 7, 9)},
        "UVIndex": c["now_uv"], "UVIndexText": uv_text(c["now_uv"]),
        "Visibility": mi(r1(c["vis"]), r1(c["vis"] * 0.621371), "km", "mi", 6, 2),
        "CloudCover": {"clear": 5, "mostlyclear": 20, "partly": 45, "mostlycloudy": 75}.get(c["now_cond"], 95),
        "Pressure": mi(r1(c["pres"]), round(inhg(c["pres"]), 2), "mb", "inHg", 14, 12),
        "PressureTendency": {"LocalizedText": c["trend"], "Code": c["trend"][0]},
        "Precip1hr": mi(r1(c["precip"]), round(c["precip"] / 25.4, 2), "mm", "in", 3, 1),
        "PrecipitationSummary": {"Precipitation": mi(r1(c["precip"]), round(c["precip"] / 25.4, 2), "mm", "in", 3, 1)},
        "MobileLink": "https://www.accuweather.com/en/current-weather/%s" % p["awkey"],
        "Link": "https://www.accuweather.com/en/current-weather/%s" % p["awkey"]}]


def aw_forecast(p, tz, metric):
    days = []
    temp = (lambda c: r1(c)) if metric else (lambda c: float(round(f_of(c))))
    speed = (lambda k: r1(k)) if metric else (lambda k: r1(mph(k)))
    tu, su = ("C", "km/h") if metric else ("F", "mi/h")
    for day in local_days(tz):
        d = day_weather(p["lat"], p["lon"], day)
        part = {}
        for name, n in (("Day", ""), ("Night", "_n")):
            cond = d["cond" + n]
            part[name] = {"Icon": AW_ICONS[cond][1 if n else 0], "IconPhrase": aw_phrase(cond, bool(n)),
                          "HasPrecipitation": d["pop" + n] >= 60, "PrecipitationProbability": d["pop" + n],
                          "Wind": {"Speed": {"Value": speed(d["wind" + n]), "Unit": su},
                                   "Direction": {"Degrees": d["dir" + n], "Localized": cardinal(d["dir" + n]), "English": cardinal(d["dir" + n])}},
                          "WindGust": {"Speed": {"Value": speed(d["gust" + n]), "Unit": su}},
                          "RelativeHumidity": {"Average": d["hum" + n]}}
        hi, lo = feels_like(d["tmax"], d["wind"], d["hum"]), feels_like(d["tmin"], d["wind_n"], d["hum_n"])
        days.append({"Date": iso(dt.datetime.combine(day, dt.time(7, 0), tz)), "EpochDate": int(dt.datetime.combine(day, dt.time(7, 0), tz).timestamp()),
                     "Sun": {"Rise": iso(d["rise"].astimezone(tz)), "Set": iso(d["set"].astimezone(tz))},
                     "Temperature": {"Minimum": {"Value": temp(d["tmin"]), "Unit": tu}, "Maximum": {"Value": temp(d["tmax"]), "Unit": tu}},
                     "RealFeelTemperature": {"Minimum": {"Value": temp(lo), "Unit": tu, "Phrase": feel_phrase(lo)},
                                             "Maximum": {"Value": temp(hi), "Unit": tu, "Phrase": feel_phrase(hi)}},
                     "Day": part["Day"], "Night": part["Night"],
                     "Link": "https://www.accuweather.com/en/daily-forecast/%s" % p["awkey"]})
    wettest = max(range(5), key=lambda i: days[i]["Day"]["PrecipitationProbability"])
    wd = days[wettest]
    name = DAY_NAMES[dt.date.fromisoformat(wd["Date"][:10]).weekday()]
    if wd["Day"]["PrecipitationProbability"] >= 60:
        headline = {"Severity": 3, "Text": "%s %s" % (wd["Day"]["IconPhrase"], name), "Category": wd["Day"]["IconPhrase"].lower()}
    else:
        headline = {"Severity": 7, "Text": "%s through %s" % (days[0]["Day"]["IconPhrase"], DAY_NAMES[(dt.datetime.now(tz).weekday() + 4) % 7]), "Category": ""}
    headline["EffectiveDate"] = days[0]["Date"]
    return {"Headline": headline, "DailyForecasts": days}


def aw_alerts(p, tz):
    a = alert_for(p, tz)
    if not a:
        return "[]"
    areas = [{"Name": p["name"], "StartTime": iso(a["start"]), "EndTime": iso(a["end"]), "LanguageCode": "en-CA" if p["cc"] == "CA" else "en-US",
              "Summary": "%s in effect until %s" % (a["event"], clock12(a["end"])), "Text": a["text"]}]
    if p["cc"] == "CA" and p["admin_code"] == "QC":
        areas.append({"Name": p["name"], "StartTime": iso(a["start"]), "EndTime": iso(a["end"]), "LanguageCode": "fr-CA",
                      "Summary": "%s en vigueur" % a["event_fr"], "Text": "%s en vigueur pour %s." % (a["event_fr"], p["name"])})
    return jdump([{"CountryCode": p["cc"], "AlertID": a["id"], "Description": {"Localized": a["event"], "English": a["event"]},
                   "Category": "WEATHER", "Priority": 2, "Source": "Stand-in", "Area": areas,
                   "Link": "https://www.accuweather.com/en/weather-warnings/%s?id=%d" % (p["awkey"], a["id"])}])


def svc_accuweather(req):
    path = req["path"]
    if path.startswith("/locations/v1/cities/search"):
        aw_need_key(req)
        return jdump([aw_location(p) for p in search_places(arg(req, "q"))])
    if path.startswith("/locations/v1/cities/ipaddress"):
        aw_need_key(req)
        ip = arg(req, "q", req["client"])
        return jdump(aw_location(PLACES[int(rnd("ip", ip) * len(PLACES))]))
    parts = path.strip("/").split("/")
    if path.startswith("/currentconditions/v1/"):
        aw_need_key(req)
        p, tz = aw_place(parts[2].replace(".json", ""))
        return jdump(aw_current(p, tz))
    if path.startswith("/forecasts/v1/daily/10day/"):
        aw_need_key(req)
        p, tz = aw_place(parts[4].replace(".json", ""))
        return jdump(aw_forecast(p, tz, arg(req, "metric", "false").lower() == "true"))
    if path.startswith("/alerts/v1/"):
        aw_need_key(req)
        p, tz = aw_place(parts[2].replace(".json", ""))
        return aw_alerts(p, tz)
    raise Reply(404, jdump({"Code": "ResourceNotFound", "Message": "Not found", "Reference": path}))


def xml_units(metric):
    u = ("C", "KM/H", "KM", "MB", "MM") if metric else ("F", "MPH", "MI", "IN", "IN")
    return "<units><temp>%s</temp><speed>%s</speed><dist>%s</dist><pres>%s</pres><prec>%s</prec></units>" % u


def xml_city_list(query, geo):
    rows = []
    for p in search_places(query):
        extra = ' latitude="%s" longitude="%s"' % (p["lat"], p["lon"]) if geo else ""
        rows.append('<location city=%s state=%s location="cityId:%s"%s/>' % (quoteattr(p["name"]), quoteattr(p["admin"] or p["country"]), p["awkey"], extra))
    if not rows:
        return '<?xml version="1.0" encoding="utf-8"?><adc_database><citylist us="0" intl="0" extra_cities="0"/></adc_database>'
    return '<?xml version="1.0" encoding="utf-8"?><adc_database><citylist>%s</citylist></adc_database>' % "".join(rows)


def feed_place(req):
    key = arg(req, "location").lower().replace("cityid:", "")
    p = place_by("awkey", key)
    if not p:
        raise Reply(200, '<?xml version="1.0" encoding="utf-8"?><adc_database><failure>Invalid location</failure></adc_database>', "text/xml")
    return p, zone(p["tz"]), arg(req, "metric", "0") == "1"


def feed_current(p, tz, metric, tag, precip):
    """The current block of the XML feeds; whole numbers for temperatures and wind speeds."""
    c = current_weather(p["lat"], p["lon"], tz)
    t = (lambda x: round(x)) if metric else (lambda x: round(f_of(x)))
    s = (lambda x: round(x)) if metric else (lambda x: round(mph(x)))
    night = not c["daylight"]
    parts = ["<observationtime>%s</observationtime>" % clock12(c["time"]),
             "<temperature>%d</temperature><realfeel>%d</realfeel>" % (t(c["temp"]), t(c["feels"])),
             "<windspeed>%d</windspeed><windgusts>%d</windgusts><winddirection>%s</winddirection>" % (s(c["now_wind"]), s(c["now_gust"]), cardinal(c["now_dir"])),
             "<visibility>%d</visibility>" % round(c["vis"] if metric else c["vis"] * 0.621371),
             '<pressure state="%s">%s</pressure>' % (c["trend"], ("%.0f" % c["pres"]) if metric else ("%.2f" % inhg(c["pres"]))),
             '<uvindex index="%d">%s</uvindex>' % (c["now_uv"], uv_text(c["now_uv"]))]
    if precip:
        parts.append("<precip>%.2f</precip>" % (c["precip"] if metric else c["precip"] / 25.4))
    parts.append("<humidity>%s</humidity>" % ("%d" % c["now_hum"] if precip else "%d%%" % c["now_hum"]))
    parts.append("<weathertext>%s</weathertext><weathericon>%02d</weathericon>" % (aw_phrase(c["now_cond"], night), AW_ICONS[c["now_cond"]][1 if night else 0]))
    return "<%s>%s</%s>" % (tag, "".join(parts), tag)


def feed_days(p, tz, metric, samsung):
    """The forecast days of the XML feeds; the samsung feed spells its members another way."""
    t = (lambda x: round(x)) if metric else (lambda x: round(f_of(x)))
    s = (lambda x: round(x)) if metric else (lambda x: round(mph(x)))
    amount = (lambda mm: "%.2f" % mm) if metric else (lambda mm: "%.2f" % (mm / 25.4))
    out = []
    for day in local_days(tz):
        d = day_weather(p["lat"], p["lon"], day)
        rise, sset = clock12(d["rise"].astimezone(tz)), clock12(d["set"].astimezone(tz))
        date = "%d/%d/%d" % (day.month, day.day, day.year)
        parts = []
        for tag, n in (("daytime", ""), ("nighttime", "_n")):
            cond, night = d["cond" + n], bool(n)
            icon = "<weathericon>%02d</weathericon>" % AW_ICONS[cond][1 if night else 0]
            temps = ""
            if samsung:
                if not night:
                    temps = "<hightemperature>%d</hightemperature><lowtemperature>%d</lowtemperature><realfeelhigh>%d</realfeelhigh><realfeellow>%d</realfeellow>" % (
                        t(d["tmax"]), t(d["tmin"]), t(feels_like(d["tmax"], d["wind"], d["hum"])), t(feels_like(d["tmin"], d["wind_n"], d["hum_n"])))
                body = "%s%s<txtlong>%s</txtlong><windspeed>%d</windspeed><windgust>%d</windgust><winddirection>%s</winddirection><precipamount>%s</precipamount>" % (
                    temps, icon, aw_phrase(cond, night), s(d["wind" + n]), s(d["gust" + n]), cardinal(d["dir" + n]), amount(d["rain" + n]))
            else:
                if not night:
                    temps = "<hightemperature>%d</hightemperature><lowtemperature>%d</lowtemperature><realFeelHigh>%d</realFeelHigh><realFeelLow>%d</realFeelLow>" % (
                        t(d["tmax"]), t(d["tmin"]), t(feels_like(d["tmax"], d["wind"], d["hum"])), t(feels_like(d["tmin"], d["wind_n"], d["hum_n"])))
                body = "%s%s<longText>%s</longText><windSpeed>%d</windSpeed><windGust>%d</windGust><windDirection>%d</windDirection><windDirectionText>%s</windDirectionText><rain>%s</rain>" % (
                    temps, icon, aw_phrase(cond, night), s(d["wind" + n]), s(d["gust" + n]), d["dir" + n], cardinal(d["dir" + n]), amount(d["rain" + n]))
            parts.append("<%s>%s</%s>" % (tag, body, tag))
        if samsung:
            head = "<daycode>%s</daycode><obsdate>%s</obsdate>" % (DAY_NAMES[day.weekday()], date)
        else:
            head = "<dayName>%s</dayName><obsDate>%s</obsDate>" % (DAY_NAMES[day.weekday()], date)
        out.append("<day>%s<sunrise>%s</sunrise><sunset>%s</sunset>%s</day>" % (head, rise, sset, "".join(parts)))
    return "<forecast>%s</forecast>" % "".join(out)


def svc_forecastfox(req):
    path = req["path"]
    if path.endswith("/city-find.asp"):
        return xml_city_list(arg(req, "location"), False), "text/xml"
    if path.endswith("/current-conditions.asp"):
        p, tz, metric = feed_place(req)
        return '<?xml version="1.0" encoding="utf-8"?><adc_database>%s%s</adc_database>' % (xml_units(metric), feed_current(p, tz, metric, "current", True)), "text/xml"
    if path.endswith("/forecast-data.asp"):
        p, tz, metric = feed_place(req)
        return '<?xml version="1.0" encoding="utf-8"?><adc_database>%s%s</adc_database>' % (xml_units(metric), feed_days(p, tz, metric, False)), "text/xml"
    raise Reply(404, "Not found", "text/plain")


def svc_samsung(req):
    path = req["path"]
    if path.endswith("/city-find.asp"):
        return xml_city_list(arg(req, "location"), arg(req, "returnGeoPosition") == "1"), "text/xml"
    if path.endswith("/weather-data.asp"):
        p, tz, metric = feed_place(req)
        return '<?xml version="1.0" encoding="utf-8"?><adc_database>%s%s%s</adc_database>' % (
            xml_units(metric), feed_current(p, tz, metric, "currentconditions", False), feed_days(p, tz, metric, True)), "text/xml"
    raise Reply(404, "Not found", "text/plain")

# endregion

# region The Weather Channel (weather.codes search, weather.com page, api.weather.com key test)

TWC_ICONS = {"clear": (32, 31), "mostlyclear": (34, 33), "partly": (30, 29), "mostlycloudy": (28, 27), "cloudy": (26, 26),
             "fog": (20, 20), "showers": (11, 11), "rain": (12, 12), "tstorm": (4, 4), "flurries": (13, 13), "snow": (16, 16), "mixed": (5, 5)}


def svc_weathercodes(req):
    if not req["path"].startswith("/search"):
        raise Reply(404, "<html><body>Not found</body></html>", "text/html")
    groups = {}
    for p in search_places(arg(req, "q")):
        groups.setdefault(p["admin"] or p["country"], []).append(p)
    html = ["<html><head><title>Weather codes</title></head><body><h1>Search results</h1>"]
    for state in sorted(groups):
        items = "".join('<li><a href="/%s">%s %s</a></li>' % (p["twc"], xesc(p["name"]), p["twc"]) for p in groups[state])
        html.append("<div><h2>%s</h2><ul>%s</ul></div>" % (xesc(state), items))
    if not groups:
        html.append("<p>No results.</p>")
    html.append("</body></html>")
    return "".join(html), "text/html; charset=utf-8"


def twc_place(code):
    """A weather.com location: a weather.codes code, a postal code or "lat,lon"."""
    p = place_by("twc", code) or place_by("postal", code)
    if p:
        return p["lat"], p["lon"], zone(p["tz"]), p
    try:
        lat, lon = (float(x) for x in code.split(","))
    except ValueError:
        return None
    tzname, near = zone_at(lat, lon)
    return lat, lon, zone(tzname), near


def twc_units(code):
    """e: imperial; m: metric; h: metric with wind in mph (as the program labels them)."""
    return {"e": (f_of, mph, lambda k: k * 0.621371, inhg), "m": (lambda c: c, lambda k: k, lambda k: k, lambda m: m),
            "h": (lambda c: c, mph, lambda k: k, lambda m: m)}[code]


def twc_current(lat, lon, tz, units):
    t, s, dist, pres = twc_units(units)
    c = current_weather(lat, lon, tz)
    night = not c["daylight"]
    return {"cloudCeiling": None, "dayOfWeek": DAY_NAMES[c["time"].weekday()], "dayOrNight": "N" if night else "D",
            "iconCode": TWC_ICONS[c["now_cond"]][1 if night else 0], "precip24Hour": r1(c["rain"] if units != "e" else c["rain"] / 25.4),
            "pressureAltimeter": round(pres(c["pres"]), 2 if units == "e" else 1), "pressureTendencyTrend": c["trend"],
            "relativeHumidity": c["now_hum"], "sunriseTimeLocal": iso(c["rise"].astimezone(tz)), "sunsetTimeLocal": iso(c["set"].astimezone(tz)),
            "temperature": round(t(c["temp"])), "temperatureDewPoint": round(t(c["dew"])), "temperatureFeelsLike": round(t(c["feels"])),
            "uvDescription": uv_text(c["now_uv"]), "uvIndex": c["now_uv"], "validTimeLocal": iso(c["time"]),
            "visibility": r1(dist(c["vis"])), "windDirection": c["now_dir"], "windDirectionCardinal": cardinal(c["now_dir"]),
            "windGust": round(s(c["now_gust"])), "windSpeed": round(s(c["now_wind"])), "wxPhraseLong": CONDITIONS[c["now_cond"]][1 if night else 0]}


def twc_forecast(lat, lon, tz, units):
    t, s = twc_units(units)[:2]
    fc = {k: [] for k in ("dayOfWeek", "narrative", "sunriseTimeLocal", "sunsetTimeLocal", "temperatureMax", "temperatureMin", "validTimeLocal")}
    dp = {k: [] for k in ("dayOrNight", "daypartName", "iconCode", "precipChance", "relativeHumidity", "windDirection", "windDirectionCardinal", "windSpeed", "wxPhraseLong")}
    for i, day in enumerate(local_days(tz)):
        d = day_weather(lat, lon, day)
        name = DAY_NAMES[day.weekday()]
        fc["dayOfWeek"].append(name)
        fc["narrative"].append("%s. Highs %d to %d." % (CONDITIONS[d["cond"]][0], round(t(d["tmax"])) - 1, round(t(d["tmax"])) + 1))
        fc["sunriseTimeLocal"].append(iso(d["rise"].astimezone(tz)))
        fc["sunsetTimeLocal"].append(iso(d["set"].astimezone(tz)))
        fc["temperatureMax"].append(round(t(d["tmax"])))
        fc["temperatureMin"].append(round(t(d["tmin"])))
        fc["validTimeLocal"].append(iso(dt.datetime.combine(day, dt.time(7, 0), tz)))
        for n, part in (("", "D"), ("_n", "N")):
            cond = d["cond" + n]
            dp["dayOrNight"].append(part)
            dp["daypartName"].append(("Today" if part == "D" else "Tonight") if i == 0 else name + (" Night" if part == "N" else ""))
            dp["iconCode"].append(TWC_ICONS[cond][0 if part == "D" else 1])
            dp["precipChance"].append(d["pop" + n])
            dp["relativeHumidity"].append(d["hum" + n])
            dp["windDirection"].append(d["dir" + n])
            dp["windDirectionCardinal"].append(cardinal(d["dir" + n]))
            dp["windSpeed"].append(round(s(d["wind" + n])))
            dp["wxPhraseLong"].append(CONDITIONS[cond][0 if part == "D" else 1])
    fc["daypart"] = [dp]
    fc["metadata"] = {"units": units}       # data ends with an object member: the page's cut relies on it
    return fc


def twc_alerts(place, tz):
    a = alert_for(place, tz)
    if not a:
        return None
    return {"alerts": [{"identifier": "%x" % a["id"], "areaName": place["name"], "countryCode": place["cc"], "eventDescription": a["event"],
                        "effectiveTimeLocal": iso(a["start"]), "expireTimeLocal": iso(a["end"]), "severity": "Moderate",
                        "headlineText": "%s in effect until %s. %s" % (a["event"], a["end"].strftime("%A %H:%M"), a["text"])}]}


def svc_weathercom(req):
    parts = req["path"].strip("/").split("/")
    if len(parts) < 4 or parts[1:4] != ["weather", "today", "l"] or parts[0] not in ("en-US", "en-CA", "en-GB"):
        raise Reply(404, "<html><body>Page not found</body></html>", "text/html")
    loc = twc_place(parts[4] if len(parts) > 4 else "")
    if not loc:
        raise Reply(404, "<html><body>Location not found</body></html>", "text/html")
    lat, lon, tz, place = loc
    units = {"en-US": "e", "en-CA": "m", "en-GB": "h"}[parts[0]]
    geo = "geocode:%.2f,%.2f" % (lat, lon)
    # Member order matters: the program cuts each section at the first "}}," after its key.
    dal = ('{"dal":{"getSunV3CurrentObservationsUrlConfig":{"%s;language:%s;units:%s":{"loading":false,"loaded":true,"data":%s}},'
           '"getSunV3DailyForecastWithHeadersUrlConfig":{"duration:10day;%s;language:%s;units:%s":{"loading":false,"loaded":true,"data":%s,"status":200}},'
           '"getSunWeatherAlertHeadlinesUrlConfig":{"%s;language:%s":{"loading":false,"loaded":true,"data":%s}},"end":1}}') % (
        geo, parts[0], units, jdump(twc_current(lat, lon, tz, units)), geo, parts[0], units, jdump(twc_forecast(lat, lon, tz, units)),
        geo, parts[0], jdump(twc_alerts(place, tz)))
    title = place["name"] if place else "%.2f, %.2f" % (lat, lon)
    return ('<!doctype html><html lang="%s"><head><meta charset="utf-8"><title>%s Weather Forecast</title></head>'
            '<body><div id="app">Today\'s forecast for %s</div><script>window.__data=JSON.parse(%s);</script></body></html>' % (
                parts[0], xesc(title), xesc(title), json.dumps(dal, ensure_ascii=False))), "text/html; charset=utf-8"


def svc_weather_api(req):
    if not req["path"].startswith("/v3/wx/observations/current"):
        raise Reply(404, jdump({"errors": [{"error": {"code": "NDF-0001", "message": "Not found"}}]}))
    if not arg(req, "apiKey"):
        raise Reply(401, jdump({"errors": [{"error": {"code": "CDN-0001", "message": "Invalid apiKey."}}]}))
    loc = twc_place(arg(req, "geocode"))
    if not loc:
        raise Reply(400, jdump({"errors": [{"error": {"code": "EAE:IAF-0001", "message": "Invalid geocode."}}]}))
    units = arg(req, "units", "e")
    return jdump(twc_current(loc[0], loc[1], loc[2], units if units in ("e", "m", "h") else "e"))

# endregion

# region Tomorrow.io, geonames, key tests of providers without a handler

TIO_CODES = {"clear": (1000, 10000, 10001), "mostlyclear": (1100, 11000, 11001), "partly": (1101, 11010, 11011),
             "mostlycloudy": (1102, 11020, 11021), "cloudy": (1001, 10010, 10011), "fog": (2000, 20000, 20001),
             "showers": (4200, 42000, 42001), "rain": (4001, 40010, 40011), "tstorm": (8000, 80000, 80001),
             "flurries": (5001, 50010, 50011), "snow": (5000, 50000, 50001), "mixed": (6001, 60010, 60011)}


def tio_error(status, code, kind, message):
    return Reply(status, jdump({"code": code, "type": kind, "message": message}))


def svc_tomorrow(req):
    if req["path"] != "/v4/timelines":
        raise tio_error(404, 404001, "Not Found", "The requested resource was not found.")
    if not arg(req, "apikey"):
        raise tio_error(401, 401001, "Invalid Auth", "The method requires authentication but it was not presented or is invalid.")
    try:
        lat, lon = (float(x) for x in arg(req, "location").split(","))
    except ValueError:
        raise tio_error(400, 400001, "Invalid Body Parameters", "location must be 'lat,lon'")
    units = arg(req, "units", "metric")
    if units not in ("metric", "imperial"):
        raise tio_error(400, 400001, "Invalid Body Parameters", "units must be metric or imperial")
    tz = zone(arg(req, "timezone", "UTC") or "UTC") or UTC
    metric = units == "metric"
    t = (lambda c: r1(c)) if metric else (lambda c: r1(f_of(c)))
    s = (lambda k: r1(k / 3.6)) if metric else (lambda k: r1(mph(k)))      # m/s or mph
    v = (lambda k: r1(k)) if metric else (lambda k: r1(k * 0.621371))
    p = (lambda m: r1(m)) if metric else (lambda m: round(inhg(m), 2))
    fields = [f for f in arg(req, "fields").split(",") if f]
    timelines = []
    for step in arg(req, "timesteps", "1d").split(","):
        if step == "current":
            c = current_weather(lat, lon, tz)
            values = {"dewPoint": t(c["dew"]), "humidity": c["now_hum"], "precipitationProbability": c["now_pop"],
                      "pressureSurfaceLevel": p(c["pres"]), "temperature": t(c["temp"]), "temperatureApparent": t(c["feels"]),
                      "uvIndex": c["now_uv"], "visibility": v(c["vis"]), "weatherCode": TIO_CODES[c["now_cond"]][0],
                      "windDirection": c["now_dir"], "windGust": s(c["now_gust"]), "windSpeed": s(c["now_wind"])}
            intervals = [{"startTime": iso_z(c["time"]), "values": {k: values[k] for k in fields if k in values}}]
        elif step == "1d":
            intervals = []
            for day in local_days(tz):
                d = day_weather(lat, lon, day)
                values = {"weatherCodeDay": TIO_CODES[d["cond"]][1], "weatherCodeNight": TIO_CODES[d["cond_n"]][2],
                          "temperature": t((d["tmax"] + d["tmin"]) / 2), "temperatureMax": t(d["tmax"]), "temperatureMin": t(d["tmin"]),
                          "temperatureApparentMax": t(feels_like(d["tmax"], d["wind"], d["hum"])),
                          "temperatureApparentMin": t(feels_like(d["tmin"], d["wind_n"], d["hum_n"])),
                          "humidityAvg": r1((d["hum"] + d["hum_n"]) / 2.0), "precipitationProbabilityAvg": max(d["pop"], d["pop_n"]),
                          "pressureSurfaceLevelAvg": p(d["pres"]), "visibilityAvg": v(d["vis"]), "windDirectionAvg": d["dir"],
                          "windGustAvg": s(d["gust"]), "windSpeedAvg": s(d["wind"]), "uvIndex": d["uv"],
                          "sunriseTime": iso_z(d["rise"]), "sunsetTime": iso_z(d["set"])}
                start = dt.datetime.combine(day, dt.time(0, 0), tz)
                intervals.append({"startTime": iso_z(start), "values": {k: values[k] for k in fields if k in values}})
        else:
            raise tio_error(400, 400001, "Invalid Body Parameters", "timesteps must be current or 1d here")
        timelines.append({"timestep": step, "startTime": intervals[0]["startTime"], "endTime": intervals[-1]["startTime"], "intervals": intervals})
    return jdump({"data": {"timelines": timelines}})


def svc_geonames(req):
    if not arg(req, "username"):
        return jdump({"status": {"message": "Please add a username to each call in order for geonames to be able to identify the calling application.", "value": 10}})
    if req["path"] == "/searchJSON":
        found = search_places(arg(req, "q") or arg(req, "name"))
        rows = int(arg(req, "maxRows", "100") or 100)
        return jdump({"totalResultsCount": len(found), "geonames": [
            {"geonameId": p["geoid"], "name": p["name"], "toponymName": p["name"], "adminName1": p["admin"], "adminCode1": p["admin_code"],
             "countryName": p["country"], "countryCode": p["cc"], "lat": "%.5f" % p["lat"], "lng": "%.5f" % p["lon"],
             "fcl": "P", "fcode": "PPL", "fclName": "city, village,...", "fcodeName": "populated place"} for p in found[:rows]]})
    if req["path"] == "/timezoneJSON":
        try:
            lat, lon = float(arg(req, "lat")), float(arg(req, "lng"))
        except ValueError:
            return jdump({"status": {"message": "error parsing parameter", "value": 14}})
        tzname, near = zone_at(lat, lon)
        tz = zone(tzname)
        now = dt.datetime.now(tz)
        jan, jul = (dt.datetime(now.year, m, 1, tzinfo=tz).utcoffset().total_seconds() / 3600 for m in (1, 7))
        rise, sset, _ = sun_times(lat, lon, now.date())
        return jdump({"sunrise": rise.astimezone(tz).strftime("%Y-%m-%d %H:%M"), "sunset": sset.astimezone(tz).strftime("%Y-%m-%d %H:%M"),
                      "lng": lon, "lat": lat, "countryCode": near["cc"] if near else "", "countryName": near["country"] if near else "",
                      "timezoneId": tzname, "gmtOffset": min(jan, jul), "rawOffset": min(jan, jul), "dstOffset": max(jan, jul),
                      "time": now.strftime("%Y-%m-%d %H:%M")})
    raise Reply(404, jdump({"status": {"message": "the requested service does not exist", "value": 11}}))


def svc_openweathermap(req):
    p = place_by("geoid", arg(req, "id")) or (search_places(arg(req, "q"))[:1] or [None])[0]
    if not arg(req, "appid"):
        raise Reply(401, jdump({"cod": 401, "message": "Invalid API key."}))
    if not p:
        raise Reply(404, jdump({"cod": "404", "message": "city not found"}))
    c = current_weather(p["lat"], p["lon"], zone(p["tz"]))
    return jdump({"coord": {"lon": p["lon"], "lat": p["lat"]}, "weather": [{"main": CONDITIONS[c["now_cond"]][0], "description": CONDITIONS[c["now_cond"]][0].lower()}],
                  "main": {"temp": r1(c["temp"] + 273.15), "humidity": c["now_hum"], "pressure": round(c["pres"])},
                  "wind": {"speed": r1(c["now_wind"] / 3.6), "deg": c["now_dir"]}, "id": p["geoid"], "name": p["name"], "cod": 200})


def svc_weatherbit(req):
    if not arg(req, "key"):
        raise Reply(403, jdump({"error": "API key is invalid."}))
    found = search_places(arg(req, "city"))
    if not found:
        raise Reply(204, "")
    p = found[0]
    c = current_weather(p["lat"], p["lon"], zone(p["tz"]))
    return jdump({"count": 1, "data": [{"city_name": p["name"], "country_code": p["cc"], "lat": p["lat"], "lon": p["lon"], "timezone": p["tz"],
                                        "temp": r1(c["temp"]), "rh": c["now_hum"], "wind_spd": r1(c["now_wind"] / 3.6), "wind_cdir": cardinal(c["now_dir"]),
                                        "weather": {"description": CONDITIONS[c["now_cond"]][0 if c["daylight"] else 1]}}]})

# endregion

# region Time-zone data, translation

TZDB_DIR = os.path.normpath(os.path.join(HERE, "..", "..", "src", "Data"))


def tzdb_file():
    """The .nzd file shipped in src/Data (NodaTime's own time-zone data)."""
    names = sorted(n for n in os.listdir(TZDB_DIR) if n.lower().endswith(".nzd"))
    if not names:
        raise Reply(404, "no tzdb", "text/plain")
    return os.path.join(TZDB_DIR, names[-1])


def svc_nodatime(req):
    name = os.path.basename(tzdb_file()).lower()
    if req["path"] == "/tzdb/latest.txt":
        return "https://nodatime.org/tzdb/" + name, "text/plain"
    if req["path"] == "/tzdb/" + name:
        with open(tzdb_file(), "rb") as f:
            return f.read(), "application/octet-stream"
    raise Reply(404, "Not found", "text/plain")


# A tiny French -> English word table: the translation stand-in turns the words it knows and keeps the rest.
WORDS = {"avertissement": "warning", "veille": "watch", "bulletin": "statement", "météorologique": "weather", "spécial": "special",
         "de": "of", "d'orages": "of thunderstorms", "orages": "thunderstorms", "violents": "severe", "chaleur": "heat", "froid": "cold",
         "extrême": "extreme", "neige": "snow", "pluie": "rain", "vent": "wind", "vents": "winds", "en": "in", "vigueur": "effect",
         "pour": "for", "le": "the", "la": "the", "les": "the", "et": "and", "est": "is", "sont": "are", "prévu": "expected",
         "prévue": "expected", "aujourd'hui": "today", "demain": "tomorrow", "fort": "strong", "forts": "strong"}


def translate(text):
    out, known = [], 0
    for word in text.split(" "):
        core = word.rstrip(".,;:!?")
        tail = word[len(core):]
        en = WORDS.get(core.lower())
        if en:
            known += 1
            out.append((en.capitalize() if core[:1].isupper() else en) + tail)
        else:
            out.append(word)
    return " ".join(out), "fr" if known else "en"


def svc_translate(req):
    if not req["path"].startswith("/translate_a/single"):
        raise Reply(404, "Not found", "text/plain")
    text = arg(req, "q")
    if not text and req["body"]:
        text = parse_qs(req["body"].decode("utf-8", "replace")).get("q", [""])[0]
    sl = arg(req, "sl", "auto")
    if arg(req, "tl", "en") == "en" and sl in ("auto", "fr"):
        done, lang = translate(text)
    else:
        done, lang = text, sl
    return jdump([[[done, text, None, None, 10]], None, lang, None, None, None, 1.0, [], [[lang], None, [1.0], [lang]]])

# endregion

# region Geocoding (Mapbox places, Google geocode)


def geocode_places(query):
    """Places for a free-form address: the whole text as a place search, else the first of its
    comma-separated parts that names a place."""
    found = search_places(query)
    for part in (query or "").split(","):
        found = found or search_places(part)
    return found


def place_label(p):
    return ", ".join(x for x in (p["name"], p["admin"], p["country"]) if x)


def svc_mapbox(req):
    prefix, path = "/geocoding/v5/mapbox.places/", req["path"]
    if not (path.startswith(prefix) and path.endswith(".json")):
        raise Reply(404, jdump({"message": "Not Found"}))
    if not arg(req, "access_token"):
        raise Reply(401, jdump({"message": "Not Authorized - No Token"}))
    query = unquote(path[len(prefix):-len(".json")])
    found = geocode_places(query)[:int(arg(req, "limit", "5") or 5)]
    return jdump({"type": "FeatureCollection", "query": fold(query).replace(",", " ").split(), "features": [
        {"id": "place.%d" % p["geoid"], "type": "Feature", "place_type": ["place"], "relevance": 1, "text": p["name"],
         "place_name": place_label(p), "center": [p["lon"], p["lat"]], "geometry": {"type": "Point", "coordinates": [p["lon"], p["lat"]]}}
        for p in found], "attribution": "WorldClock stand-in"})


def svc_google_maps(req):
    if req["path"] != "/maps/api/geocode/json":
        raise Reply(404, "Not Found", "text/plain")
    if not arg(req, "key"):
        return jdump({"results": [], "status": "REQUEST_DENIED",
                      "error_message": "You must use an API key to authenticate each request to Google Maps Platform APIs."})
    found = geocode_places(arg(req, "address"))
    return jdump({"status": "OK" if found else "ZERO_RESULTS", "results": [
        {"address_components": [{"long_name": p["name"], "short_name": p["name"], "types": ["locality", "political"]},
                                {"long_name": p["admin"], "short_name": p["admin_code"], "types": ["administrative_area_level_1", "political"]},
                                {"long_name": p["country"], "short_name": p["cc"], "types": ["country", "political"]}],
         "formatted_address": place_label(p), "partial_match": False, "place_id": "standin-%d" % p["geoid"], "types": ["locality", "political"],
         "geometry": {"location": {"lat": p["lat"], "lng": p["lon"]}, "location_type": "APPROXIMATE",
                      "viewport": {"northeast": {"lat": round(p["lat"] + 0.1, 5), "lng": round(p["lon"] + 0.1, 5)},
                                   "southwest": {"lat": round(p["lat"] - 0.1, 5), "lng": round(p["lon"] - 0.1, 5)}}}} for p in found]})

# endregion

# region Microsoft sign-in and Graph

# What MSAL asks of login.microsoftonline.com (instance discovery, OpenID configuration, the
# authorisation page that sends a code back to the redirect address, the device code flow and the
# token endpoint) and the Graph calendar calls. Tokens are issued here and checked on every Graph
# call; calendars and events live in memory per signed-in user, made through the API (a fresh user
# has one empty calendar "Calendar" in the group "My Calendars").
MS_LOCK = threading.Lock()
MS_CODES, MS_DEVICE, MS_TOKENS, MS_REFRESH, MS_USERS = {}, {}, {}, {}, {}
MS_TENANT = str(uuid.uuid5(uuid.NAMESPACE_URL, "standin-tenant"))
MS_OIDC = ("openid", "profile", "offline_access")


def ms_error(status, error, text):
    raise Reply(status, jdump({"error": error, "error_description": text, "error_codes": [0], "timestamp": iso_z(dt.datetime.now(UTC))}))


def form_fields(req):
    return {k: v[0] for k, v in parse_qs(req["body"].decode("utf-8", "replace"), keep_blank_values=True).items()}


def ms_user(name):
    name = (name or "").strip() or "user@standin.example"
    return {"name": name.split("@")[0].replace(".", " ").title(), "username": name,
            "oid": str(uuid.uuid5(uuid.NAMESPACE_URL, "standin-user:" + name.lower()))}


def ms_grant(client_id, scope, user):
    """The token answer: an access token for the asked scopes (less the OpenID ones), a refresh
    token, an unsigned id_token and client_info naming the user and the tenant."""
    now = int(time.time())
    scopes = " ".join(x for x in scope.split() if x not in MS_OIDC)
    access, refresh = b64url(os.urandom(24)), b64url(os.urandom(24))
    claims = {"aud": client_id, "iss": "https://login.microsoftonline.com/%s/v2.0" % MS_TENANT, "iat": now, "nbf": now,
              "exp": now + 3600, "name": user["name"], "oid": user["oid"], "preferred_username": user["username"],
              "sub": b64url(hashlib.sha256(user["oid"].encode()).digest()), "tid": MS_TENANT, "ver": "2.0"}
    with MS_LOCK:
        MS_TOKENS[access] = {"user": user, "exp": now + 3600}
        MS_REFRESH[refresh] = {"user": user, "client_id": client_id, "scope": scope}
    return jdump({"token_type": "Bearer", "scope": scopes, "expires_in": 3599, "ext_expires_in": 3599, "access_token": access,
                  "refresh_token": refresh,
                  "id_token": b64url(b'{"alg":"none","typ":"JWT"}') + "." + b64url(jdump(claims).encode()) + ".",
                  "client_info": b64url(jdump({"uid": user["oid"], "utid": MS_TENANT}).encode())})


def ms_token(req):
    f = form_fields(req)
    grant, client_id = f.get("grant_type", ""), f.get("client_id", "")
    with MS_LOCK:
        if grant == "authorization_code":
            c = MS_CODES.pop(f.get("code", ""), None)
            if not c or c["client_id"] != client_id or c["redirect_uri"] != f.get("redirect_uri"):
                ms_error(400, "invalid_grant", "AADSTS70000: The provided authorization code is invalid or has expired.")
            if c["challenge"] and b64url(hashlib.sha256(f.get("code_verifier", "").encode()).digest()) != c["challenge"]:
                ms_error(400, "invalid_grant", "AADSTS501481: The Code_Verifier does not match the code_challenge.")
            user, scope = c["user"], c["scope"]
        elif grant in ("device_code", "urn:ietf:params:oauth:grant-type:device_code"):
            d = MS_DEVICE.get(f.get("device_code", ""))
            if not d or d["client_id"] != client_id:
                ms_error(400, "expired_token", "AADSTS70019: Verification code expired.")
            if not d["user"]:
                ms_error(400, "authorization_pending", "AADSTS70016: The user has not yet signed in.")
            MS_DEVICE.pop(f["device_code"])
            user, scope = d["user"], d["scope"]
        elif grant == "refresh_token":
            r = MS_REFRESH.get(f.get("refresh_token", ""))
            if not r or r["client_id"] != client_id:
                ms_error(400, "invalid_grant", "AADSTS700082: The refresh token is invalid or has expired.")
            user, scope = r["user"], f.get("scope") or r["scope"]
        else:
            ms_error(400, "unsupported_grant_type", "AADSTS70003: The grant type is not supported.")
    return ms_grant(client_id, scope, user)


def svc_microsoft_login(req):
    path, base = req["path"].lower(), "https://login.microsoftonline.com"
    parts = path.strip("/").split("/")
    tenant = parts[0] if parts else "common"
    if path.endswith("/discovery/instance"):
        return jdump({"tenant_discovery_endpoint": base + "/%s/v2.0/.well-known/openid-configuration" % tenant, "api-version": "1.1",
                      "metadata": [{"preferred_network": "login.microsoftonline.com", "preferred_cache": "login.windows.net",
                                    "aliases": ["login.microsoftonline.com", "login.windows.net", "login.microsoft.com", "sts.windows.net"]}]})
    if path.endswith("/.well-known/openid-configuration"):
        return jdump({"issuer": base + "/{tenantid}/v2.0", "authorization_endpoint": base + "/%s/oauth2/v2.0/authorize" % tenant,
                      "token_endpoint": base + "/%s/oauth2/v2.0/token" % tenant,
                      "device_authorization_endpoint": base + "/%s/oauth2/v2.0/devicecode" % tenant,
                      "jwks_uri": base + "/%s/discovery/v2.0/keys" % tenant, "response_types_supported": ["code", "id_token", "code id_token"],
                      "scopes_supported": ["openid", "profile", "email", "offline_access"], "tenant_region_scope": None})
    if path.endswith("/oauth2/v2.0/authorize"):
        # No sign-in page: the user is the login_hint (or the stand-in's user), who agrees at once
        redirect, state = arg(req, "redirect_uri"), arg(req, "state")
        if not arg(req, "client_id") or not redirect or arg(req, "response_type") != "code":
            ms_error(400, "invalid_request", "AADSTS900144: The request body must contain client_id, redirect_uri and response_type=code.")
        code = b64url(os.urandom(24))
        with MS_LOCK:
            MS_CODES[code] = {"client_id": arg(req, "client_id"), "redirect_uri": redirect, "challenge": arg(req, "code_challenge"),
                              "scope": arg(req, "scope"), "user": ms_user(arg(req, "login_hint"))}
        target = redirect + ("&" if "?" in redirect else "?") + urlencode({"code": code, "state": state, "session_state": b64url(os.urandom(8))})
        raise Reply(302, "", "text/html", {"Location": target})
    if path.endswith("/oauth2/nativeclient"):
        return "<html><body>Signed in.</body></html>", "text/html"
    if path.endswith("/oauth2/v2.0/devicecode"):
        f = form_fields(req)
        if not f.get("client_id"):
            ms_error(400, "invalid_request", "AADSTS900144: The request body must contain client_id.")
        device, user_code = b64url(os.urandom(24)), os.urandom(4).hex().upper()
        with MS_LOCK:
            MS_DEVICE[device] = {"user_code": user_code, "client_id": f["client_id"], "scope": f.get("scope", ""), "user": None}
        uri = base + "/common/oauth2/deviceauth"
        return jdump({"user_code": user_code, "device_code": device, "verification_uri": uri, "expires_in": 900, "interval": 1,
                      "message": "To sign in, open %s and enter the code %s." % (uri, user_code)})
    if path.endswith("/oauth2/deviceauth"):
        # The page where the user enters the code (otc) and signs in (login_hint)
        with MS_LOCK:
            d = next((d for d in MS_DEVICE.values() if d["user_code"] == arg(req, "otc").upper()), None)
            if d:
                d["user"] = ms_user(arg(req, "login_hint"))
        if not d:
            raise Reply(400, "<html><body>Unknown code.</body></html>", "text/html")
        return "<html><body>You have signed in.</body></html>", "text/html"
    if path.endswith("/oauth2/v2.0/token"):
        return ms_token(req)
    raise Reply(404, "Not found", "text/plain")


def graph_error(status, code, message):
    raise Reply(status, jdump({"error": {"code": code, "message": message, "innerError": {"date": iso_z(dt.datetime.now(UTC))}}}))


def graph_store(user):
    """The user's calendars, made with one empty calendar at the first call."""
    s = MS_USERS.get(user["oid"])
    if not s:
        s = MS_USERS[user["oid"]] = {"groups": [{"id": "AAMkG" + os.urandom(8).hex(), "name": "My Calendars"}], "calendars": []}
        graph_new_calendar(user, s, "Calendar", True)
    return s


def graph_new_calendar(user, s, name, default=False):
    cal = {"id": "AAMkC" + os.urandom(12).hex(), "name": name, "color": "auto", "hexColor": "", "isDefaultCalendar": default,
           "changeKey": b64url(os.urandom(9)), "canShare": True, "canViewPrivateItems": True, "canEdit": True,
           "owner": {"name": user["name"], "address": user["username"]}, "group": s["groups"][0]["id"], "events": []}
    s["calendars"].append(cal)
    return cal


def graph_calendar(s, cid):
    cal = next((c for c in s["calendars"] if c["id"] == cid), None) if cid else next(c for c in s["calendars"] if c["isDefaultCalendar"])
    if not cal:
        graph_error(404, "ErrorItemNotFound", "The specified object was not found in the store.")
    return cal


def graph_page(req, items, top_default):
    """A page of items by $top and $skip, with @odata.nextLink to the next one."""
    top, skip = int(arg(req, "$top", str(top_default)) or top_default), int(arg(req, "$skip", "0") or 0)
    out = {"@odata.context": "https://graph.microsoft.com/v1.0/$metadata", "value": items[skip:skip + top]}
    if skip + top < len(items):
        q = {k: v[0] for k, v in req["query"].items()}
        q["$skip"] = str(skip + top)
        out["@odata.nextLink"] = "https://graph.microsoft.com" + req["path"] + "?" + urlencode(q, safe="$/:,")
    return jdump(out)


def graph_when(value, tzname):
    """A Graph dateTimeTimeZone ({dateTime, timeZone}) as an aware datetime."""
    tz = zone(tzname) if tzname not in ("UTC", "", None) else UTC
    if not tz:
        graph_error(400, "TimeZoneNotSupportedException", "A valid TimeZone value must be specified. %s is not supported." % tzname)
    t = dt.datetime.fromisoformat(value.rstrip("Z")[:26])
    return t.replace(tzinfo=tz) if t.tzinfo is None else t


def graph_event_out(ev, tz, tzname):
    f = lambda t: {"dateTime": t.astimezone(tz).strftime("%Y-%m-%dT%H:%M:%S.0000000"), "timeZone": tzname}
    return {"id": ev["id"], "createdDateTime": iso_z(ev["created"]), "subject": ev["subject"], "isAllDay": ev["isAllDay"],
            "start": f(ev["start"]), "end": f(ev["end"]), "organizer": {"emailAddress": ev["organizer"]}, "attendees": []}


def svc_graph(req):
    auth = req["headers"].get("Authorization") or ""
    with MS_LOCK:
        t = MS_TOKENS.get(auth[7:]) if auth.startswith("Bearer ") else None
    if not t:
        graph_error(401, "InvalidAuthenticationToken", "Access token validation failure. Invalid audience." if auth else "Access token is empty.")
    if t["exp"] < time.time():
        graph_error(401, "InvalidAuthenticationToken", "Lifetime validation failed, the token is expired.")
    user, p, method = t["user"], req["path"].rstrip("/").split("/"), req["method"]
    low = [x.lower() for x in p]
    prefer = (req["headers"].get("Prefer") or "").split('outlook.timezone="')
    tzname = prefer[1].split('"')[0] if len(prefer) > 1 and zone(prefer[1].split('"')[0]) else "UTC"
    tz = zone(tzname) or UTC
    with MS_LOCK:
        s = graph_store(user)
        if low[:3] != ["", "v1.0", "me"]:
            graph_error(400, "BadRequest", "Resource not found for the segment '%s'." % "/".join(p[2:3]))
        rest = low[3:]
        shown = lambda c: {k: v for k, v in c.items() if k not in ("events", "group")}
        if rest == ["calendars"] and method == "POST":
            body = json.loads(req["body"] or b"{}")
            if not body.get("name"):
                graph_error(400, "ErrorInvalidRequest", "The calendar name is missing.")
            raise Reply(201, jdump(shown(graph_new_calendar(user, s, body["name"]))))
        if rest == ["calendars"]:
            return graph_page(req, [shown(c) for c in s["calendars"]], 10)
        if rest == ["calendargroups"]:
            return graph_page(req, [dict(g, classId=str(uuid.uuid5(uuid.NAMESPACE_URL, g["id"])), changeKey="") for g in s["groups"]], 10)
        if len(rest) == 3 and rest[0] == "calendargroups" and rest[2] == "calendars":
            if not any(g["id"] == p[4] for g in s["groups"]):
                graph_error(404, "ErrorItemNotFound", "The specified object was not found in the store.")
            return graph_page(req, [shown(c) for c in s["calendars"] if c["group"] == p[4]], 10)
        if rest[:1] == ["calendar"]:
            cal, rest = graph_calendar(s, None), rest[1:]
        elif rest[:1] == ["calendars"] and len(rest) >= 2:
            cal, rest = graph_calendar(s, p[4]), rest[2:]
        elif rest == ["events"]:
            cal, rest = graph_calendar(s, None), rest
        else:
            graph_error(400, "BadRequest", "Resource not found for the segment '%s'." % "/".join(p[3:]))
        if rest == [] and method == "GET":
            return jdump(shown(cal))
        if rest == ["events"] and method == "POST":
            b = json.loads(req["body"] or b"{}")
            if not b.get("start") or not b.get("end"):
                graph_error(400, "ErrorInvalidRequest", "The event needs a start and an end.")
            start = graph_when(b["start"].get("dateTime", ""), b["start"].get("timeZone"))
            end = graph_when(b["end"].get("dateTime", ""), b["end"].get("timeZone"))
            if end < start:
                graph_error(400, "ErrorInvalidRequest", "The end of the event is before its start.")
            ev = {"id": "AAMkE" + os.urandom(12).hex(), "subject": b.get("subject", ""), "isAllDay": bool(b.get("isAllDay")),
                  "start": start.astimezone(UTC), "end": end.astimezone(UTC), "created": dt.datetime.now(UTC),
                  "organizer": {"name": user["name"], "address": user["username"]}}
            cal["events"].append(ev)
            raise Reply(201, jdump(graph_event_out(ev, tz, tzname)))
        if rest == ["calendarview"] and method == "GET":
            try:
                lo = dt.datetime.fromisoformat(arg(req, "startDateTime").replace(" ", "+"))
                hi = dt.datetime.fromisoformat(arg(req, "endDateTime").replace(" ", "+"))
            except ValueError:
                graph_error(400, "ErrorInvalidParameter", "This request requires a time window specified by the query string parameters StartDateTime and EndDateTime.")
            lo, hi = [x if x.tzinfo else x.replace(tzinfo=UTC) for x in (lo, hi)]
            found = sorted((e for e in cal["events"] if e["start"] < hi and (e["end"] > lo or e["start"] == e["end"] >= lo)),
                           key=lambda e: e["start"])
            return graph_page(req, [graph_event_out(e, tz, tzname) for e in found], 10)
    graph_error(405, "ErrorInvalidRequest", "The OData request is not supported.")

# endregion

# region Google (sign-in and Calendar API)

# Accounts, calendars and events live in memory while the stand-in runs. An account is the
# sign-in's login_hint; it starts with one empty calendar of its own (id = the account), and holds
# what is created through the API. Tokens are issued here and checked on every call.
G_ACCOUNTS = {}     # account -> {calendar id -> calendar, with its "events" by id}
G_CODES = {}        # code -> (client_id, redirect_uri, code_challenge, account)
G_REFRESH = {}      # refresh token -> (client_id, client_secret, account)
G_ACCESS = {}       # access token -> (account, expiry)
G_LIFETIME = 3599


def g_error(status, message, reason="invalid"):
    raise Reply(status, jdump({"error": {"code": status, "message": message, "errors": [{"reason": reason, "message": message}]}}))


def g_account(name):
    if name not in G_ACCOUNTS:
        G_ACCOUNTS[name] = {name: {"id": name, "summary": name, "timeZone": "UTC", "description": "", "primary": True, "events": {}}}
    return G_ACCOUNTS[name]


def g_zone(name):
    return zone(name) or UTC


def b64url(data):
    return base64.urlsafe_b64encode(data).decode().rstrip("=")


def svc_google_accounts(req):
    """The consent page: signed in at once as login_hint, it sends the browser back to the
    program's loopback address with a code bound to the PKCE challenge."""
    if req["path"] != "/o/oauth2/v2/auth":
        raise Reply(404, "Not found", "text/plain")
    redirect, client = arg(req, "redirect_uri"), arg(req, "client_id")
    if not client or arg(req, "response_type") != "code" or not arg(req, "code_challenge") or arg(req, "code_challenge_method") != "S256":
        raise Reply(400, "Error 400: invalid_request", "text/plain")
    if urlsplit(redirect).hostname not in ("localhost", "127.0.0.1"):
        raise Reply(400, "Error 400: redirect_uri_mismatch", "text/plain")
    code = "4/" + b64url(os.urandom(24))
    G_CODES[code] = (client, redirect, arg(req, "code_challenge"), arg(req, "login_hint") or "user@example.com")
    query = urlencode({"state": arg(req, "state"), "code": code, "scope": arg(req, "scope")})
    raise Reply(302, "", "text/plain", {"Location": redirect + ("&" if "?" in redirect else "?") + query})


def svc_google_token(req):
    """Both token endpoints: a code for tokens (the verifier must match the challenge), or a
    refresh token for a new access token."""
    if req["method"] != "POST" or req["path"] not in ("/token", "/oauth2/v4/token"):
        raise Reply(404, "Not found", "text/plain")
    form = form_fields(req)
    grant, client, secret = form.get("grant_type"), form.get("client_id", ""), form.get("client_secret", "")
    out = {"token_type": "Bearer", "expires_in": G_LIFETIME, "scope": "https://www.googleapis.com/auth/calendar"}
    if grant == "authorization_code":
        got = G_CODES.pop(form.get("code", ""), None)
        verifier = form.get("code_verifier", "")
        if not got or got[0] != client or got[1] != form.get("redirect_uri") or not secret \
                or b64url(hashlib.sha256(verifier.encode()).digest()) != got[2]:
            raise Reply(400, jdump({"error": "invalid_grant", "error_description": "Bad Request"}))
        account = got[3]
        out["refresh_token"] = "1//" + b64url(os.urandom(24))
        G_REFRESH[out["refresh_token"]] = (client, secret, account)
    elif grant == "refresh_token":
        got = G_REFRESH.get(form.get("refresh_token", ""))
        if not got or got[:2] != (client, secret):
            raise Reply(400, jdump({"error": "invalid_grant", "error_description": "Token has been expired or revoked."}))
        account = got[2]
    else:
        raise Reply(400, jdump({"error": "unsupported_grant_type"}))
    out["access_token"] = "ya29." + b64url(os.urandom(24))
    G_ACCESS[out["access_token"]] = (account, time.time() + G_LIFETIME)
    return jdump(out)


def g_time(cal, part, name):
    """The aware start or end of an event part: a whole day in the calendar's zone, or a time."""
    if not isinstance(part, dict) or not (part.get("date") or part.get("dateTime")):
        g_error(400, "Missing %s time." % name, "required")
    try:
        if part.get("date"):
            return dt.datetime.combine(dt.date.fromisoformat(part["date"]), dt.time(), g_zone(cal["timeZone"]))
        t = dt.datetime.fromisoformat(part["dateTime"])
    except (ValueError, TypeError):
        g_error(400, "Invalid %s time." % name)
    if t.tzinfo is None:
        if not part.get("timeZone"):
            g_error(400, "Missing time zone definition for %s time." % name, "timeRangeEmpty")
        t = t.replace(tzinfo=g_zone(part["timeZone"]))
    return t


def g_put_event(cal, ev, body):
    """Applies the fields sent (insert or patch) to the stored event, then checks its times."""
    for key in ("summary", "description", "location", "colorId", "start", "end"):
        if key in body:
            ev[key] = body[key]
    start, end = g_time(cal, ev.get("start"), "start"), g_time(cal, ev.get("end"), "end")
    if end < start:
        g_error(400, "The specified time range is empty.", "timeRangeEmpty")
    for key, t in (("start", start), ("end", end)):
        if "dateTime" in ev[key]:
            ev[key] = {"dateTime": iso(t.astimezone(g_zone(cal["timeZone"]))), "timeZone": ev[key].get("timeZone") or cal["timeZone"]}
        else:
            ev[key] = {"date": ev[key]["date"]}
    ev["_start"], ev["_end"] = start, end
    ev["updated"] = iso_z(dt.datetime.now(UTC))
    ev["sequence"] = ev.get("sequence", -1) + 1


def g_public(ev):
    return {k: v for k, v in ev.items() if not k.startswith("_")}


def g_list_events(req, cal):
    def bound(name):
        try:
            return dt.datetime.fromisoformat(arg(req, name)) if arg(req, name) else None
        except ValueError:
            g_error(400, "Bad Request")
    t_min, t_max, u_min = bound("timeMin"), bound("timeMax"), bound("updatedMin")
    items = [e for e in cal["events"].values() if e["status"] != "cancelled" or arg(req, "showDeleted") == "true"]
    items = [e for e in items if (not t_min or e["_end"] > t_min) and (not t_max or e["_start"] < t_max)
             and (not u_min or dt.datetime.fromisoformat(e["updated"]) >= u_min)]
    order = req["query"].get("orderBy", [])
    if "startTime" in order:
        if arg(req, "singleEvents") != "true":
            g_error(400, "The requested ordering is not available for the particular query.")
        items.sort(key=lambda e: (e["_start"], e["created"]))
    else:
        items.sort(key=lambda e: e["updated" if "updated" in order else "created"])
    items = items[:min(int(arg(req, "maxResults", "250") or 250), 2500)]
    return jdump({"kind": "calendar#events", "summary": cal["summary"], "timeZone": cal["timeZone"], "accessRole": "owner",
                  "updated": iso_z(dt.datetime.now(UTC)), "items": [g_public(e) for e in items]})


G_COLORS = {"calendar": {"1": "#ac725e", "7": "#42d692", "14": "#9fe1e7"}, "event": {"1": "#a4bdfc", "5": "#fbd75b", "11": "#dc2127"}}


def svc_google_api(req):
    """Calendar API v3 under /calendar/v3: calendar list, calendars, colours and events."""
    if req["path"] in ("/oauth2/v4/token",):
        return svc_google_token(req)
    parts = [unquote(p) for p in req["path"].split("/")[1:]]
    if parts[:2] != ["calendar", "v3"]:
        raise Reply(404, "Not found", "text/plain")
    auth = req["headers"].get("Authorization") or ""
    got = G_ACCESS.get(auth[7:] if auth.startswith("Bearer ") else "")
    if not got or got[1] < time.time():
        g_error(401, "Request had invalid authentication credentials.", "authError")
    cals, parts, method = g_account(got[0]), parts[2:], req["method"]
    body = json.loads(req["body"] or b"{}") if method in ("POST", "PATCH", "PUT") else {}
    if parts == ["users", "me", "calendarList"] and method == "GET":
        return jdump({"kind": "calendar#calendarList", "items": [dict({k: v for k, v in c.items() if k != "events"},
                      kind="calendar#calendarListEntry", accessRole="owner", backgroundColor="#9fe1e7", foregroundColor="#000000")
                      for c in cals.values()]})
    if parts == ["colors"] and method == "GET":
        return jdump({"kind": "calendar#colors", "updated": "2012-02-14T00:00:00.000Z",
                      **{k: {i: {"background": c, "foreground": "#1d1d1d"} for i, c in v.items()} for k, v in G_COLORS.items()}})
    if parts == ["calendars"] and method == "POST":
        if not body.get("summary"):
            g_error(400, "Missing title.", "required")
        cid = b64url(os.urandom(12)).lower() + "@group.calendar.google.com"
        cals[cid] = {"id": cid, "summary": body["summary"], "timeZone": body.get("timeZone") or "UTC",
                     "description": body.get("description") or "", "events": {}}
        return jdump(dict({k: v for k, v in cals[cid].items() if k != "events"}, kind="calendar#calendar"))
    if len(parts) < 2 or parts[0] != "calendars" or parts[1] not in cals:
        g_error(404, "Not Found", "notFound")
    cal, rest = cals[parts[1]], parts[2:]
    if rest == ["events"] and method == "GET":
        return g_list_events(req, cal)
    if rest in (["events"], ["events", "quickAdd"]) and method == "POST":
        if rest[-1] == "quickAdd":
            # The text is the title; the event takes the next full hour
            t = dt.datetime.now(g_zone(cal["timeZone"])).replace(minute=0, second=0, microsecond=0) + dt.timedelta(hours=1)
            body = {"summary": arg(req, "text"), "start": {"dateTime": iso(t)}, "end": {"dateTime": iso(t + dt.timedelta(hours=1))}}
        eid = b64url(os.urandom(12)).lower().replace("-", "").replace("_", "")
        ev = {"kind": "calendar#event", "id": eid, "status": "confirmed", "created": iso_z(dt.datetime.now(UTC)),
              "iCalUID": eid + "@google.com", "organizer": {"email": cal["id"], "self": True}}
        g_put_event(cal, ev, body)
        cal["events"][eid] = ev
        return jdump(g_public(ev))
    if len(rest) != 2 or rest[0] != "events" or rest[1] not in cal["events"] or \
            (cal["events"][rest[1]]["status"] == "cancelled" and method != "GET"):
        g_error(404, "Not Found", "notFound")
    ev = cal["events"][rest[1]]
    if method == "GET":
        return jdump(g_public(ev))
    if method in ("PATCH", "PUT"):
        g_put_event(cal, ev, body)
        return jdump(g_public(ev))
    if method == "DELETE":
        ev["status"] = "cancelled"
        raise Reply(204, "")
    g_error(405, "Method Not Allowed")

# endregion

# region Proxy

HOSTS = {
    "api.accuweather.com": svc_accuweather,
    "forecastfox3.accuweather.com": svc_forecastfox,
    "samsungmobile.accu-weather.com": svc_samsung,
    "weather.codes": svc_weathercodes,
    "weather.com": svc_weathercom,
    "www.weather.com": svc_weathercom,
    "api.weather.com": svc_weather_api,
    "api.tomorrow.io": svc_tomorrow,
    "api.geonames.org": svc_geonames,
    "api.openweathermap.org": svc_openweathermap,
    "api.weatherbit.io": svc_weatherbit,
    "nodatime.org": svc_nodatime,
    "translate.googleapis.com": svc_translate,
    "api.mapbox.com": svc_mapbox,
    "maps.googleapis.com": svc_google_maps,
    "login.microsoftonline.com": svc_microsoft_login,
    "graph.microsoft.com": svc_graph,
    # Google (sign-in and Calendar API)
    "accounts.google.com": svc_google_accounts,
    "oauth2.googleapis.com": svc_google_token,
    "www.googleapis.com": svc_google_api,
}
SELF = "worldclock-standin"


def openssl(*args):
    subprocess.run(["openssl"] + list(args), check=True, stdout=subprocess.DEVNULL, stderr=subprocess.PIPE)


def make_certificates(folder):
    """The CA (made once, with a unique name so that a new one never clashes with an older one in a
    trust store) and one server certificate for every known host, remade when the host list changes."""
    os.makedirs(folder, exist_ok=True)
    ca_key, ca_pem = os.path.join(folder, "ca.key"), os.path.join(folder, "ca.pem")
    names = sorted(HOSTS)
    tag = hashlib.sha256(",".join(names).encode()).hexdigest()[:12]
    key, pem = os.path.join(folder, "server-%s.key" % tag), os.path.join(folder, "server-%s.pem" % tag)
    with open(os.path.join(folder, ".lock"), "w") as lock:
        fcntl.flock(lock, fcntl.LOCK_EX)
        if not (os.path.exists(ca_key) and os.path.exists(ca_pem)):
            openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", ca_key, "-out", ca_pem, "-days", "3650", "-sha256",
                    "-subj", "/O=WorldClock stand-in/CN=WorldClock stand-in CA %s" % os.urandom(4).hex(),
                    "-addext", "basicConstraints=critical,CA:TRUE", "-addext", "keyUsage=critical,keyCertSign,cRLSign")
        if not (os.path.exists(key) and os.path.exists(pem)):
            ext, csr = pem + ".ext", pem + ".csr"
            with open(ext, "w") as f:
                f.write("basicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n"
                        "subjectAltName=%s\n" % ",".join("DNS:" + n for n in names))
            openssl("req", "-new", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", csr, "-subj", "/CN=" + names[0])
            openssl("x509", "-req", "-in", csr, "-CA", ca_pem, "-CAkey", ca_key, "-set_serial", str(int(tag, 16)),
                    "-days", "825", "-sha256", "-extfile", ext, "-out", pem)
            os.remove(ext)
            os.remove(csr)
    return ca_pem, pem, key


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    server_version = "WorldClockStandin/1"
    tunnel_host = None

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.log_date_time_string(), fmt % args))

    def do_CONNECT(self):
        host = self.path.rsplit(":", 1)[0].lower()
        if host not in HOSTS:
            self.answer(502, "text/plain", "The stand-in does not know %s\n" % host)
            self.close_connection = True
            return
        self.send_response(200, "Connection Established")
        self.end_headers()
        self.wfile.flush()
        try:
            conn = self.server.tls.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.log_message("TLS with %s failed: %s", host, e)
            self.close_connection = True
            return
        self.connection = conn
        self.rfile = conn.makefile("rb", -1)
        self.wfile = socketserver._SocketWriter(conn)
        self.tunnel_host = host
        self.close_connection = False

    def do_GET(self):
        self.route()

    do_POST = do_HEAD = do_PUT = do_PATCH = do_DELETE = do_GET

    def route(self):
        if self.tunnel_host:
            host, target = self.tunnel_host, self.path
        elif self.path.startswith("http://"):
            u = urlsplit(self.path)
            host, target = u.hostname or "", u.path + ("?" + u.query if u.query else "")
        else:
            host, target = (self.headers.get("Host") or "").split(":")[0].lower(), self.path
        u = urlsplit("/" + target.lstrip("/"))      # "//maps/..." is a path, not a host
        length = int(self.headers.get("Content-Length") or 0)
        req = {"host": host, "method": self.command, "path": u.path or "/", "query": parse_qs(u.query, keep_blank_values=True),
               "headers": self.headers, "body": self.rfile.read(length) if length else b"", "client": self.client_address[0]}
        if host == SELF:
            if req["path"] == "/ca.pem":
                with open(self.server.ca_pem, "rb") as f:
                    return self.answer(200, "application/x-pem-file", f.read())
            return self.answer(200, "text/plain", "WorldClock stand-in; hosts:\n" + "\n".join(sorted(HOSTS)) + "\n")
        service = HOSTS.get(host)
        if not service:
            return self.answer(502, "text/plain", "The stand-in does not know %s\n" % host)
        try:
            out = service(req)
            body, ctype = out if isinstance(out, tuple) else (out, "application/json; charset=utf-8")
            self.answer(200, ctype, body)
        except Reply as r:
            self.answer(r.status, r.ctype, r.body, r.headers)
        except Exception as e:          # a fault in the stand-in itself
            self.log_message("error in %s%s: %r", host, req["path"], e)
            self.answer(500, "text/plain", "stand-in error: %r\n" % e)

    def answer(self, status, ctype, body, headers={}):
        data = body if isinstance(body, bytes) else body.encode("utf-8")
        self.send_response(status)
        for name, value in headers.items():
            self.send_header(name, value)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)

    def finish(self):
        BaseHTTPRequestHandler.finish(self)
        if self.tunnel_host:
            try:
                self.connection.close()
            except OSError:
                pass


def stop_when_unused(server, path):
    """Stops the server once it can lock the file alone, that is once no run uses it any more."""
    with open(path, "a") as f:
        while True:
            time.sleep(1)
            try:
                fcntl.flock(f, fcntl.LOCK_EX | fcntl.LOCK_NB)
            except OSError:
                continue
            sys.stderr.write("WorldClock stand-in: no run uses it any more, stopping\n")
            server.shutdown()
            return


def main():
    ap = argparse.ArgumentParser(description="WorldClock's HTTPS stand-in proxy")
    ap.add_argument("--port", type=int, default=int(os.environ.get("WC_STANDIN_PORT", "8899")))
    ap.add_argument("--dir", default=os.environ.get("WC_STANDIN_DIR", os.path.join(HERE, ".ca")))
    ap.add_argument("--lock", help="stop once no process holds a shared lock on this file (stubs/standin/run holds one)")
    a = ap.parse_args()
    ca_pem, pem, key = make_certificates(a.dir)
    server = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    server.daemon_threads = True
    server.ca_pem = ca_pem
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(pem, key)
    sys.stderr.write("WorldClock stand-in listening on 127.0.0.1:%d (CA %s)\n" % (a.port, ca_pem))
    sys.stderr.flush()
    if a.lock:
        threading.Thread(target=stop_when_unused, args=(server, a.lock), daemon=True).start()
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()

# endregion
