#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, which can't run here. It speaks the part of TDS 7.4 that Mono's
System.Data.SqlClient uses for this site's calls, on 127.0.0.1, and runs their SQL on an SQLite file.
Usage: sqlserver.py PORT DBFILE SCHEMA (DBFILE is made from the SCHEMA file when it is new)."""
import os, socketserver, sqlite3, struct, sys

COLLATION = b'\x09\x04\xd0\x00\x34'


def text(s, fmt='<H', unit=2):
    b = s.encode('utf-16le')
    return struct.pack(fmt, len(b) // unit) + b


def token(kind, body):
    return bytes([kind]) + struct.pack('<H', len(body)) + body


def done(status, count=0, cmd=0):
    return b'\xfd' + struct.pack('<HHQ', status, cmd, count)


def envchange(kind, new, old=b''):
    return token(0xE3, bytes([kind, len(new)]) + new + bytes([len(old)]) + old)


def run(db, sql, args):
    try:
        cur = db.execute(sql, args)
        rows = cur.fetchall()
    except sqlite3.Error as e:
        body = struct.pack('<IBB', 50000, 1, 16) + text(str(e)) + text('stub', '<B') + text('', '<B')
        return token(0xAA, body + struct.pack('<I', 1)) + done(0x02)
    if cur.description is None:
        return done(0x10, max(cur.rowcount, 0))
    out = b'\x81' + struct.pack('<H', len(cur.description))
    for col in cur.description:  # every column goes back as nvarchar(4000)
        out += struct.pack('<IH', 0, 1) + b'\xe7\x40\x1f' + COLLATION + text(col[0], '<B')
    for row in rows:
        out += b'\xd1' + b''.join(b'\xff\xff' if v is None else text(str(v), '<H', 1) for v in row)
    return out + done(0x10, len(rows), 0xC1)


def rpc(data):
    # sp_executesql: 0xFFFF, proc id, 2 option bytes; then the statement, the declarations and each
    # parameter: name, status byte, nvarchar type (0xE7, max length, collation), length, UTF-16LE
    pos, params = 6, []
    while pos < len(data):
        n = data[pos]
        name = data[pos + 1:pos + 1 + 2 * n].decode('utf-16le')
        pos += 2 * n + 10
        size = struct.unpack('<H', data[pos:pos + 2])[0]
        pos += 2
        params.append((name, None if size == 0xFFFF else data[pos:pos + size].decode('utf-16le')))
        pos += 0 if size == 0xFFFF else size
    return params[0][1], {name[1:]: value for name, value in params[2:]}


class Handler(socketserver.BaseRequestHandler):
    def read(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                raise EOFError
            buf += chunk
        return buf

    def receive(self):
        data = b''
        while True:
            kind, status, length = struct.unpack('>BBH', self.read(8)[:4])
            data += self.read(length - 8)
            if status & 1:
                return kind, data

    def send(self, data):
        for i in range(0, len(data), 4000):
            part = data[i:i + 4000]
            last = i + 4000 >= len(data)
            self.request.sendall(struct.pack('>BBHHBB', 4, last, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        db = sqlite3.connect(DB, isolation_level=None)
        try:
            while True:
                kind, data = self.receive()
                if kind == 0x12:  # PRELOGIN: version, and encryption not supported
                    self.send(b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff' + b'\x10\x00\x00\x00\x00\x00\x02')
                elif kind == 0x10:  # LOGIN7
                    ack = b'\x01\x74\x00\x00\x04' + text('SQL Server', '<B') + b'\x10\x00\x00\x00'
                    self.send(envchange(7, COLLATION) + token(0xAD, ack) + done(0))
                elif kind in (0x01, 0x03, 0x0E):
                    data = data[struct.unpack('<I', data[:4])[0]:]  # skip ALL_HEADERS
                    if kind == 0x01:
                        self.send(run(db, data.decode('utf-16le'), {}))
                    elif kind == 0x03:
                        self.send(run(db, *rpc(data)))
                    else:  # transaction manager: 5 begin, 7 commit, 8 rollback
                        req, tx = data[0], b'\x01' * 8
                        change = envchange(8, tx) if req == 5 else envchange(req + 2, b'', tx)
                        self.send(change + run(db, {5: 'begin', 7: 'commit', 8: 'rollback'}[req], {}))
        except EOFError:
            db.close()


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = daemon_threads = True


if __name__ == '__main__':
    PORT, DB, SCHEMA = int(sys.argv[1]), sys.argv[2], sys.argv[3]
    if not os.path.exists(DB):
        with open(SCHEMA) as f:
            sqlite3.connect(DB).executescript(f.read())
    Server(('127.0.0.1', PORT), Handler).serve_forever()
