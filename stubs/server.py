#!/usr/bin/env python3
# STAND-IN for two outside services, on 127.0.0.1 (port: argv[1], else $STUB_PORT, else 8742):
#  a) the IP-geolocation service ip-api.com: GET /json/<ip>, also when used as an HTTP proxy
#     (request line "GET http://ip-api.com/json/<ip>"); data from geo_ranges.csv beside this file;
#  b) the cloud service for program reports: POST /report, GET /info/<signature>;
#     reports are kept in a JSON-lines file ($CLOUD_STORE, else ~/.config/cloud-stub/reports.jsonl).
import csv, ipaddress, json, os, sys, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
STORE = os.environ.get("CLOUD_STORE") or os.path.expanduser("~/.config/cloud-stub/reports.jsonl")
FIELDS = ("pc_mac", "name", "path", "signature", "level", "info")
LOCK = threading.Lock()
with open(os.path.join(HERE, "geo_ranges.csv"), newline="") as f:
    RANGES = [(ipaddress.ip_network(r["cidr"]), r) for r in csv.DictReader(f)]

def geo(query):
    try:
        ip = ipaddress.IPv4Address(query)
    except ValueError:
        return {"status": "fail", "message": "invalid query", "query": query}
    if not (ip.is_reserved or ip.is_multicast) and (ip.is_private or ip.is_loopback):
        return {"status": "fail", "message": "private range", "query": query}
    if not ip.is_global or ip.is_multicast or ip.is_reserved:
        return {"status": "fail", "message": "reserved range", "query": query}
    for net, r in RANGES:
        if ip in net:
            out = {"status": "success"}
            out.update((k, r[k]) for k in ("country", "regionName", "city"))
            out.update(lat=float(r["lat"]), lon=float(r["lon"]), timezone=r["timezone"], org=r["org"], query=query)
            return out
    return {"status": "fail", "message": "no data", "query": query}

def reports():
    try:
        with open(STORE, encoding="utf-8") as f:
            return [json.loads(line) for line in f if line.strip()]
    except OSError:
        return []

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"  # so "Expect: 100-continue" (sent by .NET/Mono on POST) is answered

    def send_json(self, code, obj):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        # One request a connection: Mono's client can hang on a kept-alive one.
        self.send_header("Connection", "close")
        self.close_connection = True
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = urlsplit(self.path).path
        if path == "/json" or path.startswith("/json/"):
            ip = unquote(path[len("/json"):].strip("/"))
            return self.send_json(200, geo(ip or self.client_address[0]))
        if path.startswith("/info/"):
            sig = unquote(path[len("/info/"):])
            with LOCK:
                found = [r for r in reports() if r.get("signature") == sig]
            if not found:
                return self.send_json(404, {"result": "not found"})
            r = found[-1]
            out = {"num": str(r["num"])}
            out.update((k, r[k]) for k in ("name", "path", "signature", "level", "info", "modified"))
            out.update(enable="1", modifier=r["pc_mac"])
            return self.send_json(200, out)
        self.send_json(404, {"result": "not found"})

    def do_POST(self):
        try:
            data = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        except ValueError:
            data = b""
        if urlsplit(self.path).path != "/report":
            return self.send_json(404, {"result": "not found"})
        try:
            body = json.loads(data.decode("utf-8-sig"))
            assert isinstance(body, dict) and all(k in body for k in ("signature", "level", "info"))
        except (ValueError, AssertionError):
            return self.send_json(400, {"result": "error"})
        rec = {k: str(body.get(k, "")) for k in FIELDS}
        rec["modified"] = datetime.now().isoformat(timespec="seconds")
        with LOCK:
            rec["num"] = len(reports()) + 1
            os.makedirs(os.path.dirname(os.path.abspath(STORE)), exist_ok=True)
            with open(STORE, "a", encoding="utf-8") as f:
                f.write(json.dumps(rec, ensure_ascii=False) + "\n")
        self.send_json(200, {"result": "ok"})

    def log_message(self, fmt, *args):
        pass

if __name__ == "__main__":
    port = int(sys.argv[1] if len(sys.argv) > 1 else os.environ.get("STUB_PORT", 8742))
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
