; Chroma 80 colour loader: the head of the ZX80 program, up to and including
; the loader's machine code.  Its layout is that of the character loader (see
; zx80.inc for the system variables, the lines, the autorun and what the
; program sets and appends), without the I register value.
;
; index   address  what
;   0     16384    system variables
;  40     16424    line 10: RANDOMISE USR(16495)
;  54     16438    line 20: REM, the autorun entry at index 64 ($4040)
;  67     16451    line 30: LOAD, the name (index 70, set by the program)
;  82     16466    the autorun code
; 111     16495    the loader's code
; end              the colour data, appended by the program
;
; The code (colours.inc) fills the character code mode colour table at $C000
; from the colour data, then switches colour on with the border colour the
; data ends with, and returns to BASIC, whose line 30 LOADs the next program.

	include 'zx80.inc'

loader:
	ld hl,data
	include 'colours.inc'

data:				; the colour data follows
