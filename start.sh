#!/usr/bin/env bash
# Starts the robot stand-in serving robot-view.png, then the program (the host and its services)
# against it; under Xvfb where there is no display. Closing the vision window ends the run.
#   usage: ./start.sh [v1]    (v1: the version 1 drive instead of version 2)
set -euo pipefail
cd "$(dirname "$0")"
mono stubs/RobotStandIn/bin/Debug/RobotStandIn.exe stubs/RobotStandIn/robot-view.png &
robot=$!
trap 'kill $robot 2>/dev/null' EXIT
sleep 1
cd Host/bin/Debug
if [ -n "${DISPLAY:-}" ]; then
  mono SRV1Host.exe "$@"
else
  xvfb-run -a -s "-screen 0 1024x768x24" mono SRV1Host.exe "$@"
fi
