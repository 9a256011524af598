#!/usr/bin/env bash
# Stand-in of the product's installer: writes the registry values that the code reads, pointing
# into this checkout. Mono keeps HKEY_LOCAL_MACHINE as folders of values.xml files under
# /etc/mono/registry (lower-case key names); run as root.
#   HKLM\Software\DRAVEVIO\Products\SA Connectivity Packages\REF542Plus\1.1  SCLToolPath = <root>/015_DRAVEVIO/install/
#   HKLM\Software\DRAVEVIO\Products\SA Connectivity Packages\REF542Plus\3.0  Path        = <root>
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
base="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/dravevio/products/sa connectivity packages/ref542plus"
write() { # key-folder name value
  mkdir -p "$base/$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$base/$1/values.xml"
}
write 1.1 SCLToolPath "$root/015_DRAVEVIO/install/"
write 3.0 Path "$root"
echo "install: SCLToolPath=$root/015_DRAVEVIO/install/ Path=$root"
