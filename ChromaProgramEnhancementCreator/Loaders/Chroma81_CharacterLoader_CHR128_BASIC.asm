; Chroma 81 character loader, Chr64 and Chr128 formats: the lines the program
; appends after line 10 (see zx81_basic.inc): line 20, RAND USR 16514, and the
; number of line 30, the LOAD line the program writes.

	include 'zx81.inc'
	include 'zx81_basic.inc'
