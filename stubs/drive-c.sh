#!/bin/bash
# Stand-in for drive C: under Mono with MONO_IOMAP=all. Run it in the folder the installer runs in:
# there C: leads to /, and /kliker to the folder C:\kliker that the installer makes there.
ln -sfn / C:
ln -sfn "$PWD/C:\\kliker" /kliker
