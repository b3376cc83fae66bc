#!/usr/bin/env python3
# Stand-in for the vendor's web site, which can't be reached from here. It serves the two pages
# the update check (src/LatestReleases.cs) downloads, in the form that code parses:
#   /support.html          "The current version of <b>PRODUCT</b> is V. The latest build is DATE."
#                          (the date runs up to the next period)
#   /latest-releases.html  one line per product, ending in a newline:
#                          first 7 characters of the product name, "-", build ("0" for a free
#                          build), "-", major version, "-", minor version
# Start it, then start the program with CONVERTER_SITE set to the address it prints:
#   python3 stubs/vendor_site.py --port 8765 --latest-build-date 2031-03-03
#   CONVERTER_SITE=http://localhost:8765 mono src/bin/Debug/net48/Converter.exe
import argparse
import datetime
import http.server
import sys

PRODUCT = "VB to C# Converter"


def pages(latest_build_date):
    support = ("<html><body><h1>Support</h1>\n"
               "<p>The current version of <b>%s</b> is 5.2. The latest build is %s.</p>\n"
               "</body></html>\n" % (PRODUCT, latest_build_date))
    releases = "%s-0-5-2\n" % PRODUCT[:7]
    return {"/support.html": support, "/latest-releases.html": releases}


def main():
    parser = argparse.ArgumentParser(description=__doc__)
    parser.add_argument("--port", type=int, default=0, help="0 picks a free port")
    parser.add_argument("--latest-build-date", default=datetime.date.today().isoformat())
    args = parser.parse_args()
    served = pages(args.latest_build_date)

    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            body = served.get(self.path)
            self.send_response(200 if body is not None else 404)
            self.send_header("Content-Type", "text/html; charset=utf-8")
            self.end_headers()
            self.wfile.write((body or "not found\n").encode("utf-8"))

        def log_message(self, *a):
            pass

    server = http.server.ThreadingHTTPServer(("localhost", args.port), Handler)
    print("http://localhost:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    return 0


if __name__ == "__main__":
    sys.exit(main())
