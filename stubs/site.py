#!/usr/bin/env python3
"""Stand-in for the video sites and the update server: serves a folder (default: site/ beside
this file) over HTTP on 127.0.0.1, answering Range requests with 206, optionally throttled so
that a download's progress and pause can be watched. A path with the query ?norange is answered
as a server without Range support answers: the whole file, with 200.

    python3 site.py PORT [--root DIR] [--throttle BYTES_PER_SECOND]
"""
import argparse
import functools
import http.server
import os
import re
import time


class Handler(http.server.SimpleHTTPRequestHandler):
    throttle = 0

    def do_GET(self):
        path = self.translate_path(self.path)
        if not os.path.isfile(path):
            self.send_error(404)
            return
        size = os.path.getsize(path)
        start, end = 0, size - 1
        match = re.fullmatch(r"bytes=(\d+)-(\d*)", self.headers.get("Range", ""))
        if self.path.endswith("?norange"):
            match = None
        if match:
            start = int(match.group(1))
            end = min(int(match.group(2)), size - 1) if match.group(2) else size - 1
            if start >= size or start > end:
                self.send_response(416)
                self.send_header("Content-Range", "bytes */%d" % size)
                self.end_headers()
                return
            self.send_response(206)
            self.send_header("Content-Range", "bytes %d-%d/%d" % (start, end, size))
        else:
            self.send_response(200)
        self.send_header("Content-Type", self.guess_type(path))
        self.send_header("Content-Length", str(end - start + 1))
        self.send_header("Accept-Ranges", "bytes")
        self.end_headers()
        self.send_bytes(path, start, end - start + 1)

    def send_bytes(self, path, start, remaining):
        chunk_size = max(1024, self.throttle // 20) if self.throttle else 65536
        with open(path, "rb") as f:
            f.seek(start)
            try:
                while remaining > 0:
                    chunk = f.read(min(chunk_size, remaining))
                    self.wfile.write(chunk)
                    remaining -= len(chunk)
                    if self.throttle:
                        time.sleep(len(chunk) / self.throttle)
            except (BrokenPipeError, ConnectionResetError):
                pass


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("port", type=int)
    parser.add_argument("--root", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "site"))
    parser.add_argument("--throttle", type=int, default=0, help="bytes per second for each answer, 0 for no limit")
    args = parser.parse_args()
    Handler.throttle = args.throttle
    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), functools.partial(Handler, directory=args.root))
    server.daemon_threads = True
    server.serve_forever()


if __name__ == "__main__":
    main()
