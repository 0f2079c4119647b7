#!/usr/bin/python3
"""Stand-in for the networked voice-announcement device (the hardware is not here).

A plain replacement that lets the program's own code run end to end on this machine:
- UDP IP-configuration port (35286): answers search (0x90), write (0xA0) and control (0xB0)
  requests with the packet layouts of 003_MELDARIAIPConfigHelper;
- TCP control port: CRLF command lines (CCS, CFV, CPN, ...) and the firmware-update frames
  'U' + command + hex data, answered 'D' + command + 'A' + hex data;
- FTP: handed on to pyftpdlib (Debian's python3-pyftpdlib) with the user and password given,
  over the folder that holds the device's files; anonymous users may write to data/ only
  (the firmware upload);
- web port: RightItemFrame_DevSet.html, which names the control port;
- its settings: a folder without EV700.cfg gets the program's default settings with the
  stand-in's own address, mask, gateway and ports.
It binds 127.0.0.1 by default and never sends to any other address than a requester's.
Run: /usr/bin/python3 stubs/device/ev700_device.py --root DIR [--cmd-port 60007 ...]; --help lists all.
"""
import argparse
import http.server
import logging
import os
import socket
import socketserver
import struct
import sys
import threading
import time
import warnings

IDENTIFIER = 0x9F38A581
PACKET_VERSION = 0x0100
CMD_SEARCH, CMD_WRITE, CMD_CTRL = 0x90, 0xA0, 0xB0

# Firmware-update commands, shared with MELDARIA.FirmUpdate.FirmUpdateCommand.
FW_QUERY_ALIVE, FW_QUERY_UPDATE_MODE, FW_NOTIFY_SEND_DATA, FW_QUERY_CHECK_STATUS, FW_QUERY_WRITE_STATUS = 1, 2, 3, 4, 5


def magic_number(local_address, data):
    """Checksum of IPConfig.CalcMagicNumber: seeded by the requester's adapter address."""
    src = socket.inet_aton(local_address) + data
    total = sum(src[0:4])
    for b in src:
        total = ((total * 11035) + b) & 0xFFFF
    return total


def name_field(text):
    raw = text.encode('utf-8')[:31]
    return raw + b'\0' * (32 - len(raw))


class Device:
    """The device's state, shared by all its ports."""

    def __init__(self, args):
        self.args = args
        self.lock = threading.Lock()
        self.mac = bytes(int(x, 16) for x in args.mac.split(':'))
        self.ip, self.mask, self.gateway = args.ip, args.mask, args.gateway
        self.dhcp = 1
        self.web_port = args.web_port
        self.name, self.system_name = args.name, args.system_name
        self.test_mode = False
        self.version = args.version
        self.down_until = 0.0          # while rebooting, the control port refuses connections
        self.check_polls = 0
        self.mode, self.status, self.program = 0, 0x00, None
        self.errors = []
        self.clock_offset = 0.0

    # ---- UDP IP configuration ----
    def handle_udp(self, data, sender):
        if len(data) < 9 or struct.unpack('>I', data[0:4])[0] != IDENTIFIER:
            return None
        if struct.unpack('>H', data[-2:])[0] != magic_number(sender[0], data[:-2]):
            return None
        cmd = data[6]
        with self.lock:
            if cmd == CMD_SEARCH and len(data) == 9:
                return self.header(0x91) + self.search_body()
            if cmd == CMD_WRITE and len(data) == 102 and data[7:13] == self.mac:
                self.dhcp = data[13]
                self.ip = socket.inet_ntoa(data[14:18])
                self.mask = socket.inet_ntoa(data[18:22])
                self.gateway = socket.inet_ntoa(data[22:26])
                self.web_port = struct.unpack('>H', data[34:36])[0]
                self.name = data[36:68].split(b'\0')[0].decode('utf-8', 'replace')
                self.system_name = data[68:100].split(b'\0')[0].decode('utf-8', 'replace')
                return self.header(0xA1) + b'\x00' + self.mac
            if cmd == CMD_CTRL and len(data) == 16 and data[8:14] == self.mac:
                command = data[7]
                if command in (1, 2):
                    self.test_mode = (command == 1)
                return self.header(0xB1) + bytes([command, 0x00]) + self.mac
        return None

    def header(self, cmd):
        return struct.pack('>IHB', IDENTIFIER, PACKET_VERSION, cmd)

    def search_body(self):
        body = bytes([0]) + self.mac + bytes([self.dhcp])
        body += socket.inet_aton(self.ip) + socket.inet_aton(self.mask) + socket.inet_aton(self.gateway)
        body += bytes([0]) + socket.inet_aton('0.0.0.0') + socket.inet_aton('0.0.0.0')
        body += struct.pack('>H', self.web_port)
        body += name_field(self.args.model) + name_field(self.name) + name_field(self.system_name)
        return body

    # ---- control port ----
    def handle_line(self, line):
        """Returns (reply, reboot): the reply line without CRLF, or None for no reply."""
        if line.startswith('U'):
            return self.handle_firmware(line)
        with self.lock:
            return self.handle_command(line), False

    def handle_command(self, line):
        """A command of the control channel: "A" + command accepts it, "N" + command + ",Exx" refuses it."""
        args = line.split(',')
        code = args[0]
        if code == 'CCS' or code == 'CCQ':
            return 'A' + line
        if code == 'CFV':
            return 'RFV ' + self.version
        if code == 'CPN':
            return 'RPN 0000,%04X,%04X' % (self.args.ftp_port, self.args.ftp_data_port)
        if code == 'CUS':
            return self.unit_status()
        if code == 'CES':
            return 'RES' + ''.join(',' + e for e in self.errors)
        if code == 'CRC':
            return 'RRC ' + time.strftime('%Y/%m/%d %H:%M:%S', time.localtime(time.time() + self.clock_offset))
        if code == 'SRC' and len(args) == 7:
            try:
                wanted = time.mktime(time.strptime(''.join(args[1:]), '%Y%m%d%H%M%S'))
            except ValueError:
                return 'N%s,E30' % line
            self.clock_offset = wanted - time.time()
            return 'A' + line
        if code in ('IPP', 'IIP') and len(args) == 2 and args[1].isdigit():
            program = int(args[1])
            if not os.path.isfile(os.path.join(self.args.root, 'EVPRG', 'EVPRG%03d.xml' % (program - 1))):
                return 'N%s,E10' % line
            self.status, self.program = 0x01, program
            return 'A' + line
        if code == 'ISP':
            self.status, self.program = 0x00, None
            return 'A' + line
        if code == 'IMS':
            self.mode = 2
            return 'A' + line
        if code == 'IMQ':
            self.mode = 0
            return 'A' + line
        # The operation screen reads an emergency broadcast as mode 1, status 0x10; the remote
        # message as mode 1, status 0x11 while it is recorded and 0x12 while it is broadcast; a
        # word recording as status 0x04 and the emergency recording as 0x30.
        if code == 'EMP':
            self.mode, self.status = 1, 0x10
            return 'A' + line
        if code == 'EMS':
            self.mode, self.status = 0, 0x00
            return 'A' + line
        if code in ('EMR', 'IRW'):
            self.status = 0x30 if code == 'EMR' else 0x04
            return 'A' + line
        if code == 'ISR':
            self.status = 0x00
            return 'A' + line
        if line in ('REM,R', 'REM,P'):
            self.mode, self.status = 1, (0x11 if line == 'REM,R' else 0x12)
            return 'A' + line
        if code in ('IDW', 'EMD', 'IBC', 'IFD', 'IFC', 'ICA', 'RESET'):
            if code == 'IBC':
                self.errors = []
            return 'A' + line
        return 'N%s,E01' % line

    def unit_status(self):
        """RUS: cards, inputs, line outputs, streams, mode, status, backup, priorities, -, control outputs, program."""
        if self.mode == 2:
            program = '__COM'
        elif self.program is not None:
            program = 'PP%03d' % self.program
        else:
            program = '00000'
        return 'RUS,01,0,3,00000000,%d,%02X,000,123,0,00,%s' % (self.mode, self.status, program)

    def handle_firmware(self, line):
        command = int(line[1:3], 16)
        if command == self.args.mute_command:
            return None, False
        firmware = os.path.join(self.args.root, 'data', 'firmware.bin')
        data = ''
        if command == FW_QUERY_UPDATE_MODE:
            data = '00'
        elif command == FW_NOTIFY_SEND_DATA:
            self.check_polls = 0
        elif command == FW_QUERY_CHECK_STATUS:
            # Still checking at the first poll, then checked if the image arrived, else a check error.
            self.check_polls += 1
            data = '00' if self.check_polls == 1 else ('01' if os.path.isfile(firmware) else '02')
        elif command == FW_QUERY_WRITE_STATUS:
            data = '01'
            self.version = self.args.update_version
        elif command != FW_QUERY_ALIVE:
            return None, False
        reply = 'D%02XA%s' % (command, data)
        if command == FW_QUERY_WRITE_STATUS and self.args.reboot_seconds >= 0:
            return reply, True
        return reply, False


# The settings file as the program writes its defaults (SettingControlManager.WriteSetting), with
# the stand-in's own network values, so that settings read from it point back at it.
SETTINGS = """<?xml version="1.0" encoding="UTF-8"?>
<EV700SETTING>
	<BASE_VOL>0</BASE_VOL>
	<DELAY_TIME>0</DELAY_TIME>
	<PRIORITY>
		<PROGRAM_PLAY>1</PROGRAM_PLAY>
		<MIC_BROADCAST>3</MIC_BROADCAST>
		<LINE_BROADCAST>2</LINE_BROADCAST>
	</PRIORITY>
	<BACKUP>OFF</BACKUP>
	<HEALTH_CHECK>15</HEALTH_CHECK>
	<KEEP_ALIVE>
		<START_UP>30000</START_UP>
		<NOTIFICATION>10000</NOTIFICATION>
		<COUNT>3</COUNT>
	</KEEP_ALIVE>
	<QSTOP>OFF</QSTOP>
	<IP_ADDRESS>{ip}</IP_ADDRESS>
	<SUBNETMASK>{mask}</SUBNETMASK>
	<DEFAULT_GATEWAY>{gateway}</DEFAULT_GATEWAY>
	<WEB_PORT>{web_port}</WEB_PORT>
	<FTPC_PORT>{ftp_port}</FTPC_PORT>
	<FTPD_PORT>{ftp_data_port}</FTPD_PORT>
	<CMD_PORT>{cmd_port}</CMD_PORT>
	<EV_NAME>{model}</EV_NAME>
	<ACTIVATION>
		<PLAY>0</PLAY>
		<REC>0</REC>
		<STOP>0</STOP>
		<DEL>0</DEL>
		<EMG_PLAY>0</EMG_PLAY>
		<EMG_STOP>0</EMG_STOP>
	</ACTIVATION>
	<CONTROLOUT>
		<LINE_OUT>00</LINE_OUT>
		<STREAM_OUT>00</STREAM_OUT>
		<PROGRAM_PLAY>FF</PROGRAM_PLAY>
		<MIC_BROADCAST>03</MIC_BROADCAST>
		<LINE_BROADCAST>00</LINE_BROADCAST>
		<WORD_REC>00</WORD_REC>
		<WORD_DEL>00</WORD_DEL>
		<EMG_PLAY>03</EMG_PLAY>
		<REM>00</REM>
		<MAINTENANCE>00</MAINTENANCE>
	</CONTROLOUT>
</EV700SETTING>"""


def hold_settings(args):
    """A device holds its settings: a folder without EV700.cfg gets them."""
    path = os.path.join(args.root, 'EV700.cfg')
    if os.path.exists(path):
        return
    values = {name: socket.inet_aton(getattr(args, name)).hex().upper() for name in ('ip', 'mask', 'gateway')}
    text = SETTINGS.format(model=args.model, web_port=args.web_port, ftp_port=args.ftp_port,
                           ftp_data_port=args.ftp_data_port, cmd_port=args.cmd_port, **values)
    with open(path, 'w', encoding='utf-8-sig', newline='\r\n') as f:
        f.write(text)


def serve_udp(device, host):
    if device.args.udp_port == 0:
        return lambda: None
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind((host, device.args.udp_port))

    def loop():
        while True:
            data, sender = sock.recvfrom(2048)
            reply = device.handle_udp(data, sender)
            if reply is not None:
                sock.sendto(reply, sender)
    return loop


def serve_control(device, host):
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind((host, device.args.cmd_port))
    server.listen(8)

    def loop():
        while True:
            conn, _ = server.accept()
            if time.time() < device.down_until:
                conn.close()
                continue
            threading.Thread(target=control_session, args=(device, conn), daemon=True).start()
    return loop


def control_session(device, conn):
    buffer = b''
    with conn:
        while True:
            try:
                chunk = conn.recv(4096)
            except OSError:
                return
            if not chunk:
                return
            buffer += chunk
            while b'\r\n' in buffer:
                raw, buffer = buffer.split(b'\r\n', 1)
                reply, reboot = device.handle_line(raw.decode('ascii', 'replace'))
                if reply is not None:
                    conn.sendall(reply.encode('ascii') + b'\r\n')
                if reboot:
                    # The device restarts: it drops the link and answers again after a while.
                    device.down_until = time.time() + device.args.reboot_seconds
                    time.sleep(0.2)
                    return


def serve_ftp(device, host):
    from pyftpdlib.authorizers import DummyAuthorizer
    from pyftpdlib.handlers import FTPHandler
    from pyftpdlib.servers import FTPServer
    from pyftpdlib.filesystems import AbstractedFS

    class DeviceFS(AbstractedFS):
        """Lists a folder as the device does: Unix style, one space between the fields."""

        def format_list(self, basedir, listing, ignore_err=True):
            for name in listing:
                path = os.path.join(basedir, name)
                try:
                    st = os.stat(path)
                except OSError:
                    if ignore_err:
                        continue
                    raise
                kind = 'd' if os.path.isdir(path) else '-'
                when = time.strftime('%b %d %H:%M', time.localtime(st.st_mtime))
                line = '%srwxr-xr-x 1 device device %d %s %s\r\n' % (kind, st.st_size, when, name)
                yield line.encode('utf8', self.cmd_channel.unicode_errors)

    args = device.args
    os.makedirs(os.path.join(args.root, 'data'), exist_ok=True)
    logging.basicConfig(level=logging.WARNING)
    warnings.simplefilter('ignore', RuntimeWarning)
    authorizer = DummyAuthorizer()
    authorizer.add_user(args.user, args.password, args.root, perm='elradfmwMT')
    authorizer.add_anonymous(args.root, perm='elr')
    authorizer.override_perm('anonymous', os.path.join(args.root, 'data'), perm='elradfmw', recursive=True)
    handler = type('Handler', (FTPHandler,), {})
    handler.authorizer = authorizer
    handler.abstracted_fs = DeviceFS
    handler.passive_ports = range(args.ftp_data_port, args.ftp_data_port + 20)
    return FTPServer((host, args.ftp_port), handler).serve_forever


def serve_web(device, host):
    class Page(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            if self.path.strip('/') != 'RightItemFrame_DevSet.html':
                self.send_error(404)
                return
            body = ('<html><body><form><input type="text" name="DeviceCtrlTx" value="%d"></form></body></html>'
                    % device.args.cmd_port).encode('utf-8')
            self.send_response(200)
            self.send_header('Content-Type', 'text/html')
            self.send_header('Content-Length', str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def log_message(self, *args):
            pass

    socketserver.ThreadingTCPServer.allow_reuse_address = True
    return socketserver.ThreadingTCPServer((host, device.args.web_port), Page).serve_forever


def main(argv=None):
    parser = argparse.ArgumentParser(description='Device stand-in on this machine.')
    parser.add_argument('--host', default='127.0.0.1', help='address every port binds to')
    parser.add_argument('--root', required=True, help="folder that holds the device's files (FTP root)")
    parser.add_argument('--udp-port', type=int, default=35286, help='0: no IP-configuration port')
    parser.add_argument('--cmd-port', type=int, default=60007)
    parser.add_argument('--ftp-port', type=int, default=21, help='the program connects to 21 unless its settings say otherwise; binding it needs root')
    parser.add_argument('--ftp-data-port', type=int, default=60020, help='first of 20 passive data ports')
    parser.add_argument('--web-port', type=int, default=8080)
    parser.add_argument('--user', default='admin')
    parser.add_argument('--password', default='admin')
    parser.add_argument('--version', default='1.04.00', help='firmware version CFV answers')
    parser.add_argument('--update-version', default='1.04.00', help='firmware version after a firmware write')
    parser.add_argument('--mute-command', type=int, default=0, help='firmware-update command left unanswered (a device that stops answering)')
    parser.add_argument('--reboot-seconds', type=float, default=2.0, help='silence after a firmware write; -1: never reboots')
    parser.add_argument('--ip', default='127.0.0.1', help='address the search reply reports')
    parser.add_argument('--mask', default='255.0.0.0')
    parser.add_argument('--gateway', default='0.0.0.0')
    parser.add_argument('--mac', default='00:11:22:33:44:55')
    parser.add_argument('--model', default='EV-700')
    parser.add_argument('--name', default='EV700')
    parser.add_argument('--system-name', default='SYSTEM')
    args = parser.parse_args(argv)
    os.makedirs(args.root, exist_ok=True)
    hold_settings(args)
    device = Device(args)
    for loop in [serve(device, args.host) for serve in (serve_udp, serve_control, serve_ftp, serve_web)]:
        threading.Thread(target=loop, daemon=True).start()
    print('device stand-in ready', flush=True)
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    sys.exit(main())
