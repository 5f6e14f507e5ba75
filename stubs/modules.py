#!/usr/bin/env python3
"""Stand-in for the maker's network modules on the LAN, which are devices and can't be had here.

It plays the modules listed in modules.csv beside it for the USearch stand-in (usearch.c): it
listens on UDP port 57188 of the search host (127.0.0.1, or the loopback address in USEARCH_HOST),
answers the search command with one "MODULE name,ip,mask,gate,mac,dhcp,alias" datagram per
module, and answers "CONFIG mac,ip,mask,gate,dhcp,alias" with "CONFIGURED mac,code": code 0 when
the IP, mask and gateway are four dotted numbers 0-255, which it then keeps in memory; 1 for any
other value and 2 for an unknown MAC. It prints "ready" once it listens.
"""
import csv
import ipaddress
import os
import socket

PORT = 57188
SEARCH_COMMAND = "LANNOTRA7188E,00"
FIELDS = ("name", "ip", "mask", "gateway", "mac", "dhcp", "alias")


def search_host():
    host = os.environ.get("USEARCH_HOST", "127.0.0.1")
    try:
        return host if ipaddress.IPv4Address(host).is_loopback else "127.0.0.1"
    except ValueError:
        return "127.0.0.1"


def is_dotted_address(text):
    parts = text.split(".")
    return len(parts) == 4 and all(p.isdigit() and len(p) <= 3 and int(p) <= 255 for p in parts)


def configure(modules, message):
    mac, ip, mask, gateway = message.split(",", 5)[:4]
    module = next((m for m in modules if m["mac"].lower() == mac.lower()), None)
    if module is None:
        return mac, 2
    if not all(is_dotted_address(value) for value in (ip, mask, gateway)):
        return mac, 1
    module.update(ip=ip, mask=mask, gateway=gateway)
    return mac, 0


def main():
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "modules.csv"), newline="") as f:
        modules = list(csv.DictReader(f))
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.bind((search_host(), PORT))
    print("ready", flush=True)
    while True:
        data, sender = sock.recvfrom(512)
        message = data.decode("utf-8", "replace").rstrip("\r\n")
        if message == SEARCH_COMMAND:
            for module in modules:
                reply = "MODULE " + ",".join(module[field] for field in FIELDS)
                sock.sendto(reply.encode("utf-8"), sender)
        elif message.startswith("CONFIG ") and message.count(",") >= 5:
            mac, code = configure(modules, message[len("CONFIG "):])
            sock.sendto(("CONFIGURED %s,%d" % (mac, code)).encode("utf-8"), sender)


if __name__ == "__main__":
    main()
