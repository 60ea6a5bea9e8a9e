#!/usr/bin/env python3
"""Stand-in for the DC bench power supply that the program drives; no device is here.

It opens a pseudo-terminal, links its slave as /dev/ttyUSB0 (or the path given) and answers the
program's two protocols: 18-byte HEX frames (0xAA, command code in byte 1, big-endian checksum of
bytes 0..15 in bytes 16..17) and SCPI text lines. Its read-back comes from its own state: with
output on, the voltage is the set voltage and the current is what a fixed load resistor draws at
it, limited by the set current; with output off both are 0. Each command it takes is printed on
standard output, one line each. Hex digits on standard input are sent to the program as those
bytes, as line noise or another device on the line would send them.
"""
import os, select, signal, sys, tty

LOAD_OHMS = 10.0
MODEL, VERSION = 0, (1, 20)  # model code 0 is the TPR32-5A; version 1.020
state = dict(v=0.0, i=0.0, ovp=33.0, ocp=5.15, out=False, lock=False, mode=0x40, alarm=False)


def readback():
    if not state['out']:
        return 0.0, 0.0
    return state['v'], min(state['v'] / LOAD_OHMS, state['i'])


def protect():
    v, i = readback()
    if state['out'] and (v > state['ovp'] or i > state['ocp']):
        state['out'], state['alarm'] = False, True


def log(text):
    print(text, flush=True)


def frame(code, body):
    data = bytes([0xAA, code]) + bytes(body).ljust(14, b'\0')
    s = sum(data)
    return data + bytes([s // 256, s % 256])


def word(value, scale):
    n = int(round(value * scale)) & 0xFFFF
    return [n // 256, n % 256]


def hex_command(f):
    code = f[1]
    if code == 0:
        log('HEX ReadInfo')
        return frame(0, [MODEL, VERSION[0], VERSION[1]])
    if code == 2:
        v, i = readback()
        flags = (0x80 if state['out'] else 0) | (1 if state['lock'] else 0) | state['mode']
        return frame(1, word(state['v'], 100) + word(state['i'], 1000) + word(state['ovp'], 100)
                     + word(state['ocp'], 1000) + word(v, 100) + word(i, 1000) + [flags])
    if code == 1:
        state['v'] = (f[2] * 256 + f[3]) / 100
        state['i'] = (f[4] * 256 + f[5]) / 1000
        state['ovp'] = (f[6] * 256 + f[7]) / 100
        state['ocp'] = (f[8] * 256 + f[9]) / 1000
        flags = f[14]
        state['out'], state['lock'], state['mode'] = bool(flags & 0x80), bool(flags & 1), flags & 0x78
        if flags & 2:
            state['alarm'] = False
        protect()
        log('HEX Ctrl V=%.2f I=%.3f OVP=%.2f OCP=%.3f flags=0x%02X out=%d' % (
            state['v'], state['i'], state['ovp'], state['ocp'], flags, state['out']))
    return b''


def scpi_command(line):
    words = line.strip().split(None, 1)
    if not words:
        return b''
    cmd, arg = words[0].upper(), (words[1].strip() if len(words) > 1 else '')
    v, i = readback()
    queries = {'*IDN?': None, 'VOLT?': state['v'], 'CURR?': state['i'],
               'VOLT:PROT:LEVEL?': state['ovp'], 'CURR:PROT:LEVEL?': state['ocp'],
               'MEAS:SCAL:VOLT:DC?': v, 'MEAS:SCAL:CURR:DC?': i}
    if cmd == '*IDN?':
        return b'STAND-IN DC POWER SUPPLY SN0001 TPR32-5A %d.%02d\r\n' % (VERSION[0], VERSION[1] // 10)
    if cmd in queries:
        return ('%.4E\r\n' % queries[cmd]).encode()
    if cmd == 'OUTPUT?':
        return b'1\r\n' if state['out'] else b'0\r\n'
    log('SCPI ' + line.strip())
    keys = {'VOLT': 'v', 'CURR': 'i', 'VOLT:PROT:LEVEL': 'ovp', 'CURR:PROT:LEVEL': 'ocp'}
    if cmd in keys:
        try:
            state[keys[cmd]] = float(arg)
        except ValueError:
            log('SCPI error: bad number ' + arg)
    elif cmd in ('OUTP', 'OUTPUT'):
        state['out'] = arg == '1'
    elif cmd.startswith('SYST:KLOC') or cmd.startswith('SYSTEM:KLOCK'):
        state['lock'] = cmd.endswith('1')
    elif cmd == 'OUTP:PROT:CLEA':
        state['alarm'] = False
    protect()
    return b''


def main(path):
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    log('listening on ' + path)
    buf = b''
    stdin = sys.stdin.fileno()
    inputs = [master, stdin]
    try:
        while True:
            ready = select.select(inputs, [], [])[0]
            if stdin in ready:
                text = os.read(stdin, 4096)
                if not text:
                    inputs.remove(stdin)
                os.write(master, bytes.fromhex(text.decode()))
            if master not in ready:
                continue
            buf += os.read(master, 4096)
            while buf:
                if buf[0] == 0xAA:
                    if len(buf) < 18:
                        break
                    f, rest = buf[:18], buf[18:]
                    if sum(f[:16]) != f[16] * 256 + f[17]:
                        buf = buf[1:]
                        continue
                    buf = rest
                    reply = hex_command(f)
                elif b'\n' in buf:
                    line, buf = buf.split(b'\n', 1)
                    reply = scpi_command(line.decode('ascii', 'replace'))
                else:
                    break
                if reply:
                    os.write(master, reply)
    finally:
        os.remove(path)


if __name__ == '__main__':
    main(sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB0')
