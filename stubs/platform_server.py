#!/usr/bin/env python3
"""Stand-in for the live platform (taobao.com hosts), the notice server and the back office.

Not the real services: a small server that the program reaches as its HTTP proxy (http_proxy).
Plain http requests arrive with their full URL; https ones as CONNECT host:443, answered with
TLS under a self-signed certificate made at start. Every answer is computed from the request
and stubs/platform.json. A direct GET /feeds lists what was published into lives.
Usage: platform_server.py PORT
"""
import hashlib
import json
import os
import ssl
import struct
import subprocess
import sys
import tempfile
import threading
import time
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

DATA = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'platform.json'), encoding='utf-8'))
ACCOUNT = DATA['account']
LOCK = threading.Lock()
MATERIALS = {}   # name -> material
FEEDS = []       # published feeds
REPORTS = []     # back-office reports
LAST_FOLLOW = {}  # account uid -> time of the last follow card added
OK = 'SUCCESS::调用成功'


def png(size):
    """A blank light grey PNG of size x size."""
    raw = b''.join(b'\0' + b'\xdd\xdd\xdd' * size for _ in range(size))

    def chunk(kind, body):
        return struct.pack('>I', len(body)) + kind + body + struct.pack('>I', zlib.crc32(kind + body))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', size, size, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))


def token(cookies):
    return cookies.get('_m_h5_tk', '').split('_')[0]


def session_ok(cookies):
    return cookies.get('cookie2') == ACCOUNT['cookies']['cookie2']


def own_live(live_id):
    return next((l for l in DATA['lives'] if str(l['id']) == str(live_id) and str(l['accountID']) == ACCOUNT['uid']), None)


def goods(item, rights):
    return {'createTime': 1765600000000, 'duplicate': False, 'favored': False, 'groupNum': 0, 'hasDiscount': False,
            'itemId': item['itemId'], 'itemName': item['itemName'], 'itemPrice': item['itemPrice'],
            'itemPic': item['itemPic'], 'itemUrl': 'https://item.taobao.com/item.htm?id=' + item['itemId'],
            'itemH5TaokeUrl': 'https://h5.m.taobao.com/awp/core/detail.htm?id=' + item['itemId'],
            'extendVal': {'customizedItemRights': item['rights'] if rights else ''}}


def mtop(api, query, cookies):
    """An mtop answer: the sign is MD5(token&t&appKey&data) with the token of the _m_h5_tk cookie."""
    data = query.get('data', '')
    sign = hashlib.md5('&'.join([token(cookies), query.get('t', ''), query.get('appKey', ''), data]).encode()).hexdigest()
    body = {'api': api, 'v': query.get('v', ''), 'data': {}}
    if token(cookies) != token(ACCOUNT['cookies']):
        body['ret'] = ['FAIL_SYS_TOKEN_ILLEGAL::令牌非法']
    elif query.get('sign') != sign:
        body['ret'] = ['FAIL_SYS_ILLEGAL_ACCESS::非法签名']
    else:
        body['ret'] = [OK]
        args = json.loads(data)
        if api.startswith('mtop.mediaplatform.video.livedetail.itemlist'):
            live = own_live(args.get('liveId'))
            ok = live is not None and str(args.get('creatorId')) == ACCOUNT['uid']
            items = DATA['items'].get(str(args.get('liveId')), []) if ok else []
            body['data'] = {'itemList': [{'goodsList': [goods(i, query.get('v') == '3.0')]} for i in items]}
        else:
            c = DATA['coupons'].get(args.get('uuid'))
            module = [] if c is None or c['sellerId'] != args.get('sellerId') else [dict(c, activityId=args['uuid'])]
            body['data'] = {'module': module, 'totalCount': str(len(module)), 'haveNextPage': 'false'}
    return '%s(%s)' % (query.get('callback', 'mtopjsonp1'), json.dumps(body, ensure_ascii=False))


def coupon_page(query):
    c = DATA['coupons'].get(query.get('activity_id'))
    if c is None or c['sellerId'] != query.get('seller_id'):
        return '<html><body><p>优惠券不存在</p></body></html>'
    day = lambda s: s[:10].replace('-', '/')
    kind = '店铺优惠券' if c['couponType'] == '0' else '单品优惠券'
    return ('<html><body><ul>\n  <li>使用时间：<span>%s-%s</span></li>\n  <li>优惠劵类型：<span class="type">%s</span></li>\n'
            '  <li>优惠劵额：<span>%d元</span></li>\n  <li>使用门槛：<span>%d元</span></li>\n</ul></body></html>'
            % (day(c['startTime']), day(c['endTime']), kind, int(c['discount']) // 100, int(c['startFee']) // 100))


def add_material(kind, data, extra):
    with LOCK:
        name = '%s_%d' % (kind, len(MATERIALS) + 1)
        MATERIALS[name] = {'id': len(MATERIALS) + 1, 'name': name, 'title': extra.get('title', ''), 'bizType': extra['bizType'],
                           'userId': int(ACCOUNT['uid']), 'userName': ACCOUNT['nick'], 'status': 0, 'data': data,
                           'gmtCreate': time.strftime('%Y-%m-%d %H:%M:%S')}
    return {'content': {'materialName': name, 'material': MATERIALS[name]}, 'message': '', 'isSuccess': True}


def follow_card(form):
    with LOCK:
        if time.time() - LAST_FOLLOW.get(ACCOUNT['uid'], 0) < 5:
            return {'isSuccess': False, 'message': '操作太频繁, 请控制频率'}
        LAST_FOLLOW[ACCOUNT['uid']] = time.time()
    post = json.loads(form.get('data', '{}'))
    data = post.get('data', {})
    if not any(s['userId'] == data.get('userId') for s in DATA['shops'].values()):
        return {'isSuccess': False, 'message': '用户不存在'}
    try:
        json.loads(data.get('extendParam', ''))['feed_id']
    except (ValueError, KeyError, TypeError):
        return {'isSuccess': False, 'message': 'extendParam 格式错误'}
    return add_material('followcard', dict(data, userId=int(data['userId'])), post)


def coupon_card(form):
    post = json.loads(form.get('data', '{}'))
    data = post.get('data', {})
    c = DATA['coupons'].get(data.get('uuid'))
    if c is None or c['sellerId'] != str(data.get('supplierId')):
        return {'isSuccess': False, 'message': '优惠券不存在'}
    return add_material('coupon', data, post)


def publish(form):
    draft = json.loads(unquote(form.get('draft', '{}')))
    live = own_live(draft.get('parentId'))
    if live is None:
        return {'success': False, 'msgInfo': '直播不存在'}
    if draft.get('interactiveName') not in MATERIALS:
        return {'success': False, 'msgInfo': '素材不存在'}
    with LOCK:
        FEEDS.append(dict(draft, liveId=live['id']))
    return {'success': True, 'msgInfo': '', 'msgCode': 'SUCCESS', 'httpStatusCode': 200,
            'model': {'title': draft.get('title', draft.get('name', '')), 'publishTime': time.strftime('%Y-%m-%d %H:%M:%S'),
                      'detailUrl': 'https://liveplatform.taobao.com/live/liveDetail.htm?id=%s' % live['id']}}


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, fmt, *args):
        pass

    def do_CONNECT(self):
        self.send_response(200, 'Connection established')
        self.end_headers()
        self.close_connection = True
        try:
            tls = self.server.tls.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError):
            return
        Handler(tls, self.client_address, self.server)

    def do_GET(self):
        self.answer(b'')

    def do_POST(self):
        self.answer(self.rfile.read(int(self.headers.get('Content-Length', 0))))

    def reply(self, code, body, kind='application/json;charset=UTF-8', headers=()):
        if not isinstance(body, bytes):
            body = (body if isinstance(body, str) else json.dumps(body, ensure_ascii=False)).encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def answer(self, body):
        if self.path.startswith('/') and not isinstance(self.connection, ssl.SSLSocket):
            return self.reply(200, FEEDS if self.path == '/feeds' else {'error': 'not found'})
        url = self.path if not self.path.startswith('/') else 'https://' + self.headers.get('Host', '').split(':')[0] + self.path
        u = urlsplit(url)
        host, path = u.hostname, u.path
        query = {k: v[0] for k, v in parse_qs(u.query).items()}
        form = {k: v[0] for k, v in parse_qs(body.decode('utf-8', 'replace')).items()}
        cookies = {}
        for pair in self.headers.get('Cookie', '').split(';'):
            if '=' in pair:
                k, v = pair.split('=', 1)
                cookies[k.strip()] = v.strip()
        if host == 'img.alicdn.com':
            return self.reply(200, png(32 if path.endswith('_32x32') else 80), 'image/png')
        if host == 'notices.example':
            return self.reply(200, DATA['announcement'], 'text/plain;charset=UTF-8')
        if host == 'link.example':
            if self.command == 'POST':
                with LOCK:
                    REPORTS.append(json.loads(body.decode('utf-8')))
                return self.reply(200, {'success': True})
            return self.reply(200, REPORTS)
        if host in ('h5api.m.taobao.com', 'acs.m.taobao.com'):
            return self.reply(200, mtop(query.get('api', ''), query, cookies), 'application/javascript;charset=UTF-8')
        if host == 'taoquan.taobao.com':
            return self.reply(200, coupon_page(query), 'text/html;charset=UTF-8')
        if host == 'duomeiti.taobao.com' and path.endswith('/addMaterial.do'):
            if not session_ok(cookies) or form.get('_tb_token_') != cookies.get('_tb_token_'):
                return self.reply(302, b'', 'text/html', [('Location', 'https://login.taobao.com/member/login.jhtml?redirectURL=' + url)])
            return self.reply(200, coupon_card(form))
        if host == 'liveplatform.taobao.com':
            if not session_ok(cookies):
                return self.reply(200, {'success': 'false', 'msgInfo': '登录已失效, 请重新登录', 'model': None})
            if query.get('api') == 'get_live_list':
                lives = [l for l in DATA['lives'] if str(l['accountID']) == ACCOUNT['uid']][:int(query.get('pagesize', 10))]
                return self.reply(200, {'headers': {}, 'httpStatusCode': 200, 'msgCode': 'SUCCESS', 'msgInfo': '', 'success': 'true',
                                        'model': {'data': lives, 'enableLiveSegmentEdit': False, 'hasDataPermission': True}})
            if path.endswith('/getUserInfo.do'):
                return self.reply(200, {'shopDO': DATA['shops'].get(query.get('shopName'), {})})
            if form.get('_tb_token_') != cookies.get('_tb_token_'):
                return self.reply(200, {'success': False, 'isSuccess': False, 'msgInfo': '令牌错误', 'message': '令牌错误'})
            if path.endswith('/addMaterial.do'):
                return self.reply(200, follow_card(form))
            if query.get('api') == 'publish_content_feed':
                return self.reply(200, publish(form))
        self.reply(404, {'error': 'not found', 'url': url})


def main():
    port = int(sys.argv[1])
    folder = tempfile.mkdtemp()
    cert, key = os.path.join(folder, 'cert.pem'), os.path.join(folder, 'key.pem')
    subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-keyout', key, '-out', cert,
                    '-days', '30', '-subj', '/CN=platform-stand-in'], check=True, capture_output=True)
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    server.daemon_threads = True
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(cert, key)
    print('platform stand-in on 127.0.0.1:%d' % port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
