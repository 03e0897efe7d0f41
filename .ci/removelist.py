#!/usr/bin/env python3
"""Rebuilds the Compile Remove list of src/Game.csproj: starts from an empty list, builds,
puts every src file with an error on the list (with the first error as the reason), and
repeats until the build is green. Run from the project's root."""
import re, subprocess, sys

PROJ = "src/Game.csproj"
ERR = re.compile(r"^(?:/.*?/)?src/(.+?\.cs)\(\d+,\d+\): error (CS\d+): (.*?) \[")
MISSING = re.compile(r"'([^']+)'")

def write(removed):
    text = open(PROJ).read()
    items = "".join(f"    <Compile Remove=\"{p}\" /><!-- {r} -->\n" for p, r in sorted(removed.items()))
    text = re.sub(r"(<ItemGroup Condition=\"'\$\(CompileAll\)' != 'true'\">\n).*?(  </ItemGroup>)",
                  lambda m: m.group(1) + items + m.group(2), text, flags=re.S)
    open(PROJ, "w").write(text)

def reason(code, msg):
    if code in ("CS0246", "CS0234", "CS0103"):
        m = MISSING.search(msg)
        return "needs " + (m.group(1) if m else msg)
    return (code + " " + msg).replace("--", "-")[:120]

removed = {}
write(removed)
for round in range(60):
    out = subprocess.run(["dotnet", "build", PROJ, "-nologo", "-clp:NoSummary", "-v:q"],
                         capture_output=True, text=True).stdout
    errs = {}
    for line in out.splitlines():
        m = ERR.match(line.strip())
        if m and m.group(1) not in removed:
            errs.setdefault(m.group(1).replace("\\", "/"), reason(m.group(2), m.group(3)))
    if not errs:
        if " error " in out:
            sys.exit("errors outside src/:\n" + out)
        break
    removed.update(errs)
    write(removed)
    print(f"round {round}: +{len(errs)} removed, {len(removed)} in all", flush=True)
print(f"{len(removed)} files on the Compile Remove list")
