; Chroma 80 character loader: the head of the ZX80 program, up to and
; including the loader's machine code (see zx80.inc for the system variables,
; the lines, the autorun and what the program sets and appends).
;
; index   address  what
;   0     16384    system variables
;  40     16424    line 10: RANDOMISE USR(16566)
;  54     16438    line 20: REM, the autorun entry at index 64 ($4040)
;  67     16451    line 30: LOAD, the name (index 70, set by the program)
;  82     16466    the autorun code
; 182     16566    the loader's code
; 186     16570    the I register value (set by the program)
; end              the character data, appended by the program
;
; The code copies each entry of the data (code 0-127, 8 pattern bytes) to the
; pattern table at I * 256 + code * 8, so that the inverse characters, codes
; 64-127, are 512 bytes on from the normal ones, loads I, from which the
; display then reads the patterns, and returns to BASIC, whose line 30 LOADs
; the next program.

	include 'zx80.inc'

	ds 182 - ($ - IMAGE_START)
loader:
	ld de,data
	ld a,0			; the I register value
i_value: equ $ - 1
	ld c,a			; the table's high byte
	include 'characters.inc'
copied:
	ld a,(i_value)
	ld i,a
	ret

data:				; the character data follows

	if i_value - IMAGE_START != 186
	ds -1			; the program sets the I value at index 186
	endif
