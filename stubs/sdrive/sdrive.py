#!/usr/bin/env python3
"""Stand-in for S-Drive, the vendor's form-hosting service: checks accounts, receives published
forms for a slug (the form address an account owns), keeps them and serves them back.

Usage: sdrive.py PORT DATAFILE. DATAFILE (JSON) holds the accounts with their slugs (id, url, max
forms) and the published forms' files; a missing one starts as a copy of accounts.json beside this file.
POST /login user, password -> 200 "id<TAB>url" lines | 401
POST /publish user, password, slug, form, replace (0/1), file:<path> (base64) -> 200 form address
     | 401 wrong account | 404 no such slug | 409 a form of that name exists | 403 slug full
POST /remove user, password, slug, form -> 200 | 401 | 404
GET  <slug url><form>/<path> -> the published file (index.html for the folder)
POST <slug url><form>/[index.html] (a published form) or /forms/<form> (an automated export's action), the
     form's fields -> 200 a page saying it was received; the fields are kept in DATAFILE's "submissions"
     under "user/slug/form" or the form's name
"""
import base64, json, mimetypes, os, shutil, sys, threading, urllib.parse
from http.server import HTTPServer, BaseHTTPRequestHandler

DATA = sys.argv[2]
lock = threading.Lock()


def load():
    with open(DATA) as f:
        return json.load(f)


def save(data):
    with open(DATA + ".tmp", "w") as f:
        json.dump(data, f)
    os.replace(DATA + ".tmp", DATA)


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, ctype="text/plain; charset=utf-8"):
        body = body if isinstance(body, bytes) else body.encode()
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def base(self):
        return "http://%s:%d" % self.server.server_address[:2]

    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        q = {k: ", ".join(v) for k, v in urllib.parse.parse_qs(self.rfile.read(length).decode(), keep_blank_values=True).items()}
        with lock:
            data = load()
            if self.path not in ("/login", "/publish", "/remove"):
                path = urllib.parse.unquote(urllib.parse.urlparse(self.path).path)
                keys = ["%s/%s/%s" % (user, s["id"], path[len(s["url"]):].split("/")[0]) for user, a in data["accounts"].items() for s in a["slugs"]
                        if path.startswith(s["url"]) and path[len(s["url"]):].split("/")[0] in data["forms"].get(s["id"], {})]
                keys += [path[7:]] if path.startswith("/forms/") and "/" not in path[7:] else []
                if not keys:
                    return self.answer(404, "not found")
                data.setdefault("submissions", {}).setdefault(keys[0], []).append(q)
                save(data)
                return self.answer(200, "<!DOCTYPE html>\n<html><body><p>Your submission was received.</p></body></html>\n", "text/html; charset=utf-8")
            account = data["accounts"].get(q.get("user", ""))
            if account is None or account["password"] != q.get("password"):
                return self.answer(401, "wrong account")
            if self.path == "/login":
                return self.answer(200, "".join("%s\t%s%s\n" % (s["id"], self.base(), s["url"]) for s in account["slugs"]))
            slug = next((s for s in account["slugs"] if s["id"] == q.get("slug")), None)
            if slug is None:
                return self.answer(404, "no such slug")
            forms = data["forms"].setdefault(slug["id"], {})
            name = q.get("form", "").strip()
            if self.path == "/remove":
                forms.pop(name, None)
                save(data)
                return self.answer(200, "removed")
            if name in forms and q.get("replace") != "1":
                return self.answer(409, "exists")
            if name not in forms and len(forms) >= slug["max"]:
                return self.answer(403, "full")
            forms[name] = {k[5:]: v for k, v in q.items() if k.startswith("file:")}
            save(data)
            self.answer(200, self.base() + slug["url"] + urllib.parse.quote(name) + "/")

    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlparse(self.path).path)
        with lock:
            data = load()
        for account in data["accounts"].values():
            for s in account["slugs"]:
                if path.startswith(s["url"]):
                    name, _, file = path[len(s["url"]):].partition("/")
                    files = data["forms"].get(s["id"], {}).get(name, {})
                    content = files.get(file or "index.html")
                    if content is not None:
                        ctype = mimetypes.guess_type(file or "index.html")[0] or "application/octet-stream"
                        return self.answer(200, base64.b64decode(content), ctype)
        self.answer(404, "not found")


if __name__ == "__main__":
    if not os.path.exists(DATA):
        shutil.copy(os.path.join(os.path.dirname(os.path.abspath(__file__)), "accounts.json"), DATA)
    server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("S-Drive stand-in on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
