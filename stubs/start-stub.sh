# Sourced by build-and-test.sh and start.sh: starts the platform stand-in (stubs/platform_server.py)
# on a free port of 127.0.0.1 and points http_proxy at it. The caller stops it by $stub_pid.
stub_port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 "$(dirname "${BASH_SOURCE[0]}")/platform_server.py" "$stub_port" &
stub_pid=$!
for _ in $(seq 100); do
    python3 -c "import socket; socket.create_connection(('127.0.0.1', $stub_port))" 2>/dev/null && break
    sleep 0.1
done
export http_proxy=http://127.0.0.1:$stub_port
