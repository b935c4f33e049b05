#!/usr/bin/env python3
"""Stand-in for the Windows taskbar that the program's taskbar clock hooks into (these machines
have none): a plain strip along the bottom of the screen with its own simple clock at its right
end. It listens on a free port of 127.0.0.1 and writes the port to ~/.worldclock-taskbar. A
program that connects and sends "HOOK" gets the clock's place and the strip's colour
("x y width height #rrggbb") and the strip leaves that place to the program's clock while the
connection stays open; once it closes, the strip's own clock is back. A second hook is refused.
It prints "clock: program" or "clock: own" whenever the clock changes hands."""
import os
import socket
import time
import tkinter

HEIGHT, SLOT, BG = 40, 160, "#203040"

root = tkinter.Tk()
root.overrideredirect(True)
sw, sh = root.winfo_screenwidth(), root.winfo_screenheight()
root.geometry("%dx%d+0+%d" % (sw, HEIGHT, sh - HEIGHT))
root.configure(bg=BG)
tkinter.Label(root, text="Start", bg=BG, fg="white").pack(side="left", padx=10)
clock = tkinter.Label(root, bg=BG, fg="white")
clock.place(x=sw - SLOT, y=0, width=SLOT, height=HEIGHT)
hooks = []


def tick():
    clock.configure(text="" if hooks else time.strftime("%H:%M"))
    root.after(1000, tick)


def unhook(conn):
    if conn.recv(64):
        return
    root.tk.deletefilehandler(conn)
    conn.close()
    hooks.remove(conn)
    clock.configure(text=time.strftime("%H:%M"))
    print("clock: own", flush=True)


def hook(server, mask):
    conn, _ = server.accept()
    if hooks or conn.recv(64).strip() != b"HOOK":
        conn.close()
        return
    conn.sendall(("%d %d %d %d %s\n" % (sw - SLOT, sh - HEIGHT, SLOT, HEIGHT, BG)).encode())
    hooks.append(conn)
    clock.configure(text="")
    root.tk.createfilehandler(conn, tkinter.READABLE, lambda c, m: unhook(conn))
    print("clock: program", flush=True)


server = socket.socket()
server.bind(("127.0.0.1", 0))
server.listen(2)
with open(os.path.join(os.path.expanduser("~"), ".worldclock-taskbar"), "w") as f:
    f.write(str(server.getsockname()[1]))
root.tk.createfilehandler(server, tkinter.READABLE, hook)
tick()
print("clock: own", flush=True)
root.mainloop()
