#!/bin/sh
# Stand-in for an Office install's registration step: not the vendor's installer.
# Registers Word 2007 in Mono's registry the way Office does on Windows:
#   HKEY_CLASSES_ROOT\Word.Application\CurVer  (default value) = "Word.Application.12"
# Common_Word.GetLocalWordVersion reads this key and reports "2007" for it.
# Mono keeps machine hives as files under /etc/mono/registry (lower-case key folders).
# Run as root; running it again changes nothing.
set -e
dir=/etc/mono/registry/ClassesRoot/word.application/curver
mkdir -p "$dir"
cat > "$dir/values.xml" <<'XML'
<values>
<value name=""
type="string">Word.Application.12</value>
</values>
XML
echo "Word.Application.12 registered in $dir"
