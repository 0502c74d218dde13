# Stand-in for the vendor web server (www.autofill-service.example, www.vendor-site.example) on
# 127.0.0.1:443 over HTTPS: serves the local database's connection string at
# /index.php/Home/Index/conn_string.html. Its certificate and key are the two files named on the
# command line (stubs/start.sh makes them and has the machine trust the certificate).
import ssl
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

CONN = b"server=127.0.0.1;port=3306;database=autofill;uid=autofill;pwd=autofill;charset=utf8mb4;SslMode=None"


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path.split("?")[0] != "/index.php/Home/Index/conn_string.html":
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(CONN)))
        self.end_headers()
        self.wfile.write(CONN)

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(sys.argv[1], sys.argv[2])
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
