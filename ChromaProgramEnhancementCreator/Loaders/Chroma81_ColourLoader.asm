; Chroma 81 colour loader: the head of the ZX81 program, up to and including
; the loader's machine code.  Its layout is that of the character loaders (see
; zx81_program.inc), and ColourLoaderProgram completes it as
; CharacterLoaderProgram completes those, lines 20 and 30 included
; (Chroma81_CharacterLoader_CHR128_BASIC: RAND USR 16514, then LOAD "name").
;
; index   address  what
;   0     16393    system variables
; 116     16509    line 10: number, length (index 118-119, set by the
;                  program), REM
; 121     16514    the code: RAND USR 16514 in line 20 runs it
; end              the colour data, appended by the program
;
; The code (colours.inc) fills the character code mode colour table at $C000
; from the colour data, then switches colour on with the border colour
; the data ends with, and returns to BASIC, whose line 30 LOADs the named
; program.

	include 'zx81.inc'
	include 'zx81_program.inc'

loader:
	ld hl,data
	include 'colours.inc'

data:				; the colour data follows

	if loader != LOADER_CODE
	ds -1			; the code must start at 16514
	endif
