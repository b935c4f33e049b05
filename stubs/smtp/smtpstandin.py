#!/usr/bin/env python3
"""WorldClock's SMTP stand-in (a replacement for the mail server of the Preferences' Internet tab).

A plain SMTP server on 127.0.0.1 that takes every message (HELO/EHLO, AUTH PLAIN or LOGIN with any
user, MAIL, RCPT, DATA) and keeps it as a file in its folder: <time>-<n>.eml, the envelope in
X-Envelope-From/X-Envelope-To lines before the message as received. No STARTTLS, no relaying.

Usage: smtpstandin.py [LOCK_FILE]    on port WC_SMTP_PORT (default 2525), folder WC_SMTP_DIR
(default stubs/smtp/mail). stubs/standin/run starts it beside the HTTPS stand-in (WC_SMTP_PORT is
then the stand-in's port + 1000 unless set) and it stops with it, once no run holds the lock file.
"""
import itertools
import os
import socketserver
import sys
import threading
import time

HERE = os.path.dirname(os.path.abspath(__file__))
COUNT = itertools.count(1)


class SMTPHandler(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write((line + "\r\n").encode())

    def read(self):
        raw = self.rfile.readline()
        if not raw:
            raise EOFError
        return raw.decode("utf-8", "replace").rstrip("\r\n")

    def handle(self):
        sender, rcpts = "", []
        self.say("220 worldclock-standin ESMTP")
        while True:
            try:
                line = self.read()
            except EOFError:
                return
            verb = line[:4].upper()
            if verb == "QUIT":
                self.say("221 Bye")
                return
            if verb == "EHLO":
                self.say("250-worldclock-standin")
                self.say("250 AUTH PLAIN LOGIN")
            elif verb in ("HELO", "NOOP"):
                self.say("250 OK")
            elif verb == "AUTH":
                parts = line.split()
                if len(parts) == 2 and parts[1].upper() == "LOGIN":
                    for prompt in ("VXNlcm5hbWU6", "UGFzc3dvcmQ6"):       # "Username:", "Password:"
                        self.say("334 " + prompt)
                        self.read()
                elif len(parts) == 2:
                    self.say("334 ")
                    self.read()
                self.say("235 Authentication successful")
            elif verb == "MAIL":
                sender, rcpts = line.split(":", 1)[1].strip(), []
                self.say("250 OK")
            elif verb == "RCPT":
                rcpts.append(line.split(":", 1)[1].strip())
                self.say("250 OK")
            elif verb == "DATA":
                if not rcpts:
                    self.say("503 RCPT first")
                    continue
                self.say("354 End data with <CR><LF>.<CR><LF>")
                body = []
                while True:
                    l = self.read()
                    if l == ".":
                        break
                    body.append(l[1:] if l.startswith("..") else l)
                name = os.path.join(self.server.folder, "%s-%d.eml" % (time.strftime("%Y%m%d%H%M%S"), next(COUNT)))
                with open(name, "w", encoding="utf-8") as f:
                    f.write("X-Envelope-From: %s\nX-Envelope-To: %s\n%s\n" % (sender, ", ".join(rcpts), "\n".join(body)))
                sys.stderr.write("kept %s from %s to %s\n" % (name, sender, ", ".join(rcpts)))
                self.say("250 OK: kept")
                sender, rcpts = "", []
            elif verb == "RSET":
                sender, rcpts = "", []
                self.say("250 OK")
            else:
                self.say("502 Command not implemented")


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    port = int(os.environ.get("WC_SMTP_PORT") or 2525)
    folder = os.environ.get("WC_SMTP_DIR") or os.path.join(HERE, "mail")
    os.makedirs(folder, exist_ok=True)
    server = Server(("127.0.0.1", port), SMTPHandler)
    server.folder = folder
    sys.stderr.write("WorldClock SMTP stand-in listening on 127.0.0.1:%d, keeping mail in %s\n" % (port, folder))
    sys.stderr.flush()
    if len(sys.argv) > 1:               # stop once no run holds a shared lock on this file
        sys.path.insert(0, os.path.join(HERE, "..", "standin"))
        from standin import stop_when_unused
        threading.Thread(target=stop_when_unused, args=(server, sys.argv[1]), daemon=True).start()
    server.serve_forever()


if __name__ == "__main__":
    main()
