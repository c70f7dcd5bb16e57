; Chroma 81 character loader, QS format (the Quicksilva character board): the
; head of the ZX81 program, up to and including the loader's machine code (see
; zx81_program.inc for the system variables and lines the program sets and
; appends).
;
; index   address  what
;   0     16393    system variables
; 116     16509    line 10: number, length (index 118-119, set by the
;                  program), REM
; 121     16514    the code: RAND USR 16514 in line 20 runs it
; end              the character data, appended by the program
;
; The code copies each entry of the data (code 0-127, 8 pattern bytes) to the
; board's RAM: codes 0-63 to $8400 + code * 8, the inverse characters, codes
; 64-127, to $8600 + (code - 64) * 8 (the program has already inverted their
; patterns, as the board displays them inverted).  The board is switched on by
; hand, so the code then just returns to BASIC, whose line 30 LOADs the named
; program.

	include 'zx81.inc'
	include 'zx81_program.inc'

loader:
	ld de,data
	ld c,QS_TABLE >> 8	; the table's high byte
	include 'characters.inc'
copied:
	ret

data:				; the character data follows

	if loader != LOADER_CODE
	ds -1			; the code must start at 16514
	endif
