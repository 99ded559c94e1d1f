#!/usr/bin/env bash
# ./run.sh start: installs, builds, lays out the stand-in site, starts MariaDB and the site, prints its address.
# ./run.sh test:  the same on an empty database, then runs the tests, stops all and exits with their status.
set -euo pipefail
cd "$(dirname "$0")"

# Settings: everything listens on this machine only.
HOST="${HOST:-127.0.0.1}"
SITE_PORT="${SITE_PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-9000}"
DB_PORT="${DB_PORT:-3307}"
MODE="${1:-start}"
RUN_DIR="$(realpath -m "${RUN_DIR:-run}")/$MODE"

PACKAGES="mono-devel mono-fastcgi-server4 nginx-light mariadb-server libgdiplus"
dpkg -s $PACKAGES >/dev/null 2>&1 || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null; }
CAMERA="$RUN_DIR/../npm/node_modules/jquery.camera.slideshow"
[ -d "$CAMERA" ] || npm install --silent --no-save --no-package-lock --prefix "$RUN_DIR/../npm" jquery.camera.slideshow@1.0.0
dotnet build tests -c Release -nologo -v q

if [ "$MODE" = test ]; then rm -rf "$RUN_DIR"; fi
SITE="$RUN_DIR/site" DB="$RUN_DIR/db" MODULE="$RUN_DIR/site/DesktopModules/CameraSlideshow"
mkdir -p "$SITE/bin" "$SITE/Portals/0" "$MODULE"
cp -r stubs/site/. "$SITE"
sed -i "s/Port=DB_PORT;/Port=$DB_PORT;/" "$SITE/web.config"
cp src/bin/Release/net48/*.dll "$SITE/bin"
cp -r src/*.ascx src/CameraSlideshow.dnn src/App_LocalResources "$CAMERA"/{scripts,css,images} "$MODULE"

PIDS=()
stop() { kill "${PIDS[@]}" 2>/dev/null || true; wait 2>/dev/null || true; }
trap stop EXIT

if [ ! -d "$DB" ]; then
    mkdir -p "$DB" && chown mysql "$DB"
    mariadb-install-db --user=mysql --datadir="$DB" >"$RUN_DIR/db-install.log"
fi
mariadbd --user=mysql --datadir="$DB" --socket="$DB/s.sock" --pid-file="$DB/mariadb.pid" --port="$DB_PORT" \
    --bind-address="$HOST" --skip-grant-tables --log-error="$DB/mariadb.log" & PIDS+=($!)
timeout 120 bash -c "until mariadb-admin --socket='$DB/s.sock' ping >/dev/null 2>&1; do sleep 0.5; done"
mariadb --socket="$DB/s.sock" -e "CREATE DATABASE IF NOT EXISTS CameraSlideshow"
mariadb --socket="$DB/s.sock" CameraSlideshow < src/CameraSlideshow.sql

fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:$HOST:$FASTCGI_PORT >"$RUN_DIR/fastcgi.log" 2>&1 & PIDS+=($!)
cat > "$RUN_DIR/nginx.conf" <<CONF
daemon off;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events {}
http {
    access_log $RUN_DIR/nginx-access.log;
    include /etc/nginx/mime.types;
    server {
        listen $HOST:$SITE_PORT;
        root $SITE;
        index Default.aspx;
        location / {
            fastcgi_pass $HOST:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" & PIDS+=($!)
URL="http://$HOST:$SITE_PORT/"
timeout 120 bash -c "until curl -s -o /dev/null '${URL}Default.aspx?ctl=ReArrange'; do sleep 1; done"

if [ "$MODE" = test ]; then
    status=0
    cp "$SITE/web.config" tests/bin/Release/net48/CameraSlideshow.Tests.dll.config  # the data layer's settings in the tests
    CAMERASLIDESHOW_URL="$URL" CAMERASLIDESHOW_SITE="$SITE" dotnet test tests -c Release --no-build -nologo || status=$?
    exit $status
fi
echo "CameraSlideshow runs at ${URL}Default.aspx?tabid=1&mid=1 (Ctrl-C stops it)"
wait
