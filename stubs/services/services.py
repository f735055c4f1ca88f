#!/usr/bin/env python3
"""Stand-in for the web services and download hosts that the CalleLio programs reach over HTTP.

It runs as the programs' HTTP proxy (http_proxy=http://127.0.0.1:PORT) and answers, by SOAPAction:
  - the error-reporting service's SubmitReport: stores each report in --reports and answers true;
  - the activation service's InitialSetupEx: it stands in for the licence server and always refuses
    (code 100, an unknown username and password);
  - the update service's IsNewSupportedToolsAvailable and GetNewSupportedToolsXML: compares the
    revision of --tools with the date sent, and returns that file.
Other GET and HEAD requests get the file of that name from --files, or 404.
With --proxy-user NAME:PASSWORD, a request without those proxy credentials gets 407.

    python3 stubs/services/services.py --port 8118 --files DIR --tools SupportedTools.xml --reports DIR
"""
import argparse, base64, datetime, os, re, sys, time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse

ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body><{op}Response xmlns="{ns}"><{op}Result>{result}</{op}Result></{op}Response></soap:Body></soap:Envelope>')


def revision(tools_file):
    return ET.parse(tools_file).getroot().get("revision")


def parse_date(text):
    return datetime.datetime.fromisoformat(text.strip()[:19])


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body=b"", content_type="application/octet-stream", headers=()):
        self.send_response(code)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def authorised(self):
        if not self.server.proxy_user:
            return True
        expected = "Basic " + base64.b64encode(self.server.proxy_user.encode()).decode()
        if self.headers.get("Proxy-Authorization") == expected:
            return True
        self.reply(407, b"proxy credentials required", "text/plain", [("Proxy-Authenticate", 'Basic realm="proxy"')])
        return False

    def do_HEAD(self):
        self.do_GET()

    def do_GET(self):
        if not self.authorised():
            return
        path = os.path.join(self.server.files, os.path.basename(urlparse(self.path).path))
        if not os.path.isfile(path):
            self.reply(404, b"not found", "text/plain")
            return
        with open(path, "rb") as f:
            self.reply(200, f.read())

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        if not self.authorised():
            return
        action = self.headers.get("SOAPAction", "").strip('"')
        ns, op = action.rsplit("/", 1)
        ns += "/"
        request = ET.fromstring(body).find(".//{%s}%s" % (ns, op))
        arg = lambda name: request.findtext("{%s}%s" % (ns, name)) or ""
        if op == "SubmitReport":
            name = "report-%d-%d.txt" % (time.time() * 1000, os.getpid())
            with open(os.path.join(self.server.reports, name), "w") as f:
                f.write("user: %s\n%s" % (arg("userName"), arg("errorReport")))
            result = "true"
        elif op == "InitialSetupEx":
            result = "100"
        elif op == "IsNewSupportedToolsAvailable":
            newer = parse_date(revision(self.server.tools)) > parse_date(arg("revisionDate"))
            result = "true" if newer else "false"
        elif op == "GetNewSupportedToolsXML":
            with open(self.server.tools, encoding="utf-8") as f:
                document = re.sub(r"^<\?xml[^>]*\?>", "", f.read().strip()).strip()
            # The document keeps no namespace inside the response's own.
            result = re.sub(r"^<(\w+)", r'<\1 xmlns=""', document)
        else:
            self.reply(500, b"unknown operation", "text/plain")
            return
        self.reply(200, ENVELOPE.format(op=op, ns=ns, result=result).encode("utf-8"), "text/xml; charset=utf-8")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.command, self.path))


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=0)
    parser.add_argument("--files", default=".")
    parser.add_argument("--tools", required=True)
    parser.add_argument("--reports", default=".")
    parser.add_argument("--proxy-user")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.files, server.tools, server.reports, server.proxy_user = args.files, args.tools, args.reports, args.proxy_user
    print("listening %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
