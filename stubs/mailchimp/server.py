#!/usr/bin/env python3
"""Stand-in for the Mailchimp API (REST API v3), only the calls the program and its exported form make:
an account's lists, a list's merge fields, subscribing a member. HTTP Basic auth with any user name
and the account's API key as password. Usage: server.py PORT [DATAFILE] (default data.json beside it);
the data file is read on each request and written back on each change. Ends when its parent ends."""
import base64, hashlib, json, os, re, sys, threading, time
from http.server import BaseHTTPRequestHandler, HTTPServer

DATA = sys.argv[2] if len(sys.argv) > 2 else __file__.rsplit('/', 1)[0] + '/data.json'

def load():
    with open(DATA) as f: return json.load(f)

def save(d):
    with open(DATA, 'w') as f: json.dump(d, f, indent=1)

class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body):
        b = json.dumps(body).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(b)))
        self.end_headers()
        self.wfile.write(b)

    def error(self, status, title, detail):
        self.reply(status, {'type': 'about:blank', 'title': title, 'status': status, 'detail': detail, 'instance': ''})

    def account(self, d):
        a = self.headers.get('Authorization', '')
        key = base64.b64decode(a[6:]).decode().split(':', 1)[-1] if a.startswith('Basic ') else ''
        for acc in d['accounts']:
            if acc['apikey'] == key: return acc
        self.error(401, 'API Key Invalid', 'Your API key may be invalid, or you\'ve attempted to access the wrong datacenter.')

    def route(self, method):
        d = load()
        acc = self.account(d)
        if acc is None: return
        path = self.path.split('?')[0].rstrip('/')
        if method == 'GET' and path == '/3.0/lists':
            ls = [{'id': l['id'], 'name': l['name'], 'stats': {'member_count': len(l['members'])}} for l in acc['lists']]
            return self.reply(200, {'lists': ls, 'total_items': len(ls)})
        m = re.match(r'^/3\.0/lists/([^/]+)/(merge-fields|members)$', path)
        lst = [l for l in acc['lists'] if m and l['id'] == m.group(1)]
        if not lst: return self.error(404, 'Resource Not Found', 'The requested resource could not be found.')
        lst = lst[0]
        if method == 'GET' and m.group(2) == 'merge-fields':
            return self.reply(200, {'merge_fields': lst['merge_fields'], 'list_id': lst['id'], 'total_items': len(lst['merge_fields'])})
        try: body = json.loads(self.rfile.read(int(self.headers.get('Content-Length', 0))) or b'{}')
        except ValueError: return self.error(400, 'JSON Parse Error', 'We encountered an unspecified JSON parsing error.')
        if method == 'POST' and m.group(2) == 'members':
            return self.subscribe(d, lst, body)
        self.error(405, 'Method Not Allowed', 'The requested method and resource are not compatible.')

    def subscribe(self, d, lst, body):
        email = str(body.get('email_address', '')).strip()
        if not re.match(r'^[^@\s]+@[^@\s]+\.[^@\s]+$', email):
            return self.error(400, 'Invalid Resource', 'Please provide a valid email address.')
        if body.get('status') not in ('subscribed', 'pending', 'unsubscribed', 'cleaned'):
            return self.error(400, 'Invalid Resource', 'The resource submitted could not be validated.')
        merge = body.get('merge_fields') or {}
        missing = [f['tag'] for f in lst['merge_fields'] if f['required'] and not str(merge.get(f['tag'], '')).strip()]
        if missing:
            return self.error(400, 'Invalid Resource', 'Your merge fields were invalid: %s must be provided' % ', '.join(missing))
        mid = hashlib.md5(email.lower().encode()).hexdigest()
        if any(x['id'] == mid for x in lst['members']):
            return self.error(400, 'Member Exists', '%s is already a list member.' % email)
        member = {'id': mid, 'email_address': email, 'status': body['status'], 'merge_fields': merge, 'list_id': lst['id']}
        lst['members'].append(member)
        save(d)
        self.reply(200, member)

    def do_GET(self): self.route('GET')
    def do_POST(self): self.route('POST')
    def log_message(self, *a): pass

def watch(parent):
    while os.getppid() == parent: time.sleep(1)
    os._exit(0)

threading.Thread(target=watch, args=(os.getppid(),), daemon=True).start()
HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
