# Stands in for the crash-report server that 004's CrashDumpUploader sends its archives to
# (Defines.SERVER_URL). It serves HTTPS on 127.0.0.1 with a certificate made for the run.
#
#   python3 server.py <folder> [dns-name]
#
# In <folder> it makes a CA (ca.crt, kept if present) and a server certificate for <dns-name>
# (default crash.reports.example) and 127.0.0.1, prints its address (https://localhost:<port>/),
# and stores each upload in <folder>/received/ as <name>.zip and <name>.sig (the ReportSignature
# header). GET / answers the connection check; POST /upload/v1 takes the multipart part
# report_archive.
import email, email.policy, http.server, json, os, ssl, subprocess, sys

folder = os.path.abspath(sys.argv[1])
name = sys.argv[2] if len(sys.argv) > 2 else "crash.reports.example"
received = os.path.join(folder, "received")
os.makedirs(received, exist_ok=True)


def openssl(*args):
    subprocess.run(("openssl",) + args, cwd=folder, check=True, capture_output=True)


if not os.path.exists(os.path.join(folder, "ca.crt")):
    openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-subj", "/CN=Crash report test CA",
            "-keyout", "ca.key", "-out", "ca.crt")
with open(os.path.join(folder, name + ".ext"), "w") as ext:
    ext.write(f"subjectAltName=DNS:{name},DNS:localhost,IP:127.0.0.1\n")
openssl("req", "-newkey", "rsa:2048", "-nodes", "-subj", "/CN=" + name, "-keyout", name + ".key", "-out", name + ".csr")
openssl("x509", "-req", "-in", name + ".csr", "-CA", "ca.crt", "-CAkey", "ca.key", "-CAcreateserial", "-days", "2",
        "-extfile", name + ".ext", "-out", name + ".crt")


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.answer(200, {"service": "crash reports"})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != "/upload/v1":
            return self.answer(404, {"error": "unknown path"})
        form = email.message_from_bytes(b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + body,
                                        policy=email.policy.HTTP)
        parts = [p for p in form.iter_parts() if p.get_param("name", header="content-disposition") == "report_archive"]
        signature = self.headers.get("ReportSignature")
        if not parts or not signature:
            return self.answer(400, {"error": "report_archive part and ReportSignature header required"})
        report = os.path.basename(parts[0].get_filename())
        archive = parts[0].get_payload(decode=True)
        with open(os.path.join(received, report + ".zip"), "wb") as f:
            f.write(archive)
        with open(os.path.join(received, report + ".sig"), "w") as f:
            f.write(signature)
        print(f"stored {report}.zip ({len(archive)} bytes), signature {signature}", flush=True)
        self.answer(200, {"stored": report, "bytes": len(archive)})


server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(folder, name + ".crt"), os.path.join(folder, name + ".key"))
server.socket = context.wrap_socket(server.socket, server_side=True)
print(f"https://localhost:{server.server_address[1]}/", flush=True)
server.serve_forever()
