# Stand-in for the program's support and ad site (support.example), which can't be had here.
# It serves the update and ad feed PhotoTool.xml, encoded GB2312, and a small page ad, on 127.0.0.1.
# The program reaches it through http_proxy=http://127.0.0.1:PORT; it prints the port it listens on.
# Usage: python3 stubs/support_site.py [PORT]   (0 lets the system choose one)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

FEED = """<?xml version="1.0" encoding="gb2312"?>
<PhotoTool>
  <new>
    <version>1.1</version>
    <url>http://support.example/download/PhotoTool.zip</url>
  </new>
  <pagead>
    <url>http://support.example/pagead.html</url>
    <height>60</height>
    <width>270</width>
  </pagead>
  <textad>
    <ad>
      <text>数码相机选购指南</text>
      <url>http://support.example/ad/camera.html</url>
    </ad>
    <ad>
      <text>照片冲印八折</text>
      <url>http://support.example/ad/print.html</url>
    </ad>
  </textad>
</PhotoTool>
"""

PAGEAD = """<html><head><meta charset="gb2312"></head>
<body style="margin:0">照片冲印八折</body></html>
"""

PAGES = {
    "/PhotoTool.xml": ("text/xml; charset=gb2312", FEED),
    "/pagead.html": ("text/html; charset=gb2312", PAGEAD),
}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # through a proxy the request line holds the whole url
        page = PAGES.get(urlsplit(self.path).path)
        if page is None:
            self.send_error(404)
            return
        body = page[1].encode("gb2312")
        self.send_response(200)
        self.send_header("Content-Type", page[0])
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
