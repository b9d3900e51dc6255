#!/bin/bash
# Stand-in for a printer: CUPS with the PDF printer of Debian's cups-pdf, set up as the default
# printer. Printed pages land as PDF files in ~/PDF.
set -e
if ! command -v lpadmin >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for i in $(seq 40); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
