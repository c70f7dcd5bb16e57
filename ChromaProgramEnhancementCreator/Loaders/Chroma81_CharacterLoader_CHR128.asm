; Chroma 81 character loader, Chr64 and Chr128 formats: the head of the ZX81
; program, up to and including the loader's machine code (see zx81_program.inc
; for the system variables and lines the program sets and appends).
;
; index   address  what
;   0     16393    system variables
; 116     16509    line 10: number, length (index 118-119, set by the
;                  program), REM
; 121     16514    the code: RAND USR 16514 in line 20 runs it
; 125     16518    the I register value (set by the program)
; end              the character data, appended by the program
;
; The code copies each entry of the data (code 0-127, 8 pattern bytes) to the
; pattern table in the 8K RAM at $2000-$3FFF, which the display reads from
; (I AND $FE) * 256: codes 0-63 from there on, and in 128 character mode (an
; odd I) the inverse characters, codes 64-127, 512 bytes further on.  It then
; loads I and returns to BASIC, whose line 30 LOADs the named program.

	include 'zx81.inc'
	include 'zx81_program.inc'

loader:
	ld de,data
	ld a,0			; the I register value
i_value: equ $ - 1
	and %11111110
	ld c,a			; the table's high byte
	include 'characters.inc'
copied:
	ld a,(i_value)
	ld i,a
	ret

data:				; the character data follows

	if loader != LOADER_CODE
	ds -1			; the code must start at 16514
	endif
	if i_value - IMAGE_START != 125
	ds -1			; the program sets the I value at index 125
	endif
