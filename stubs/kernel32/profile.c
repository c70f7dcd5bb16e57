/*
 * Stand-in for the two kernel32 INI-file functions that the program's
 * settings use (GetPrivateProfileString, WritePrivateProfileString), which
 * do not exist outside Windows. Built into libkernel32.so beside the
 * program, where Mono finds it for [DllImport("kernel32")].
 * Sections and keys match without regard to case, as on Windows.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 1024
#define LINE_SIZE 2048

static int read_lines(const char *file, char lines[][LINE_SIZE])
{
	int count = 0;
	FILE *f = fopen(file, "r");
	if (f == NULL)
		return 0;
	while (count < MAX_LINES && fgets(lines[count], LINE_SIZE, f) != NULL)
	{
		lines[count][strcspn(lines[count], "\r\n")] = '\0';
		count++;
	}
	fclose(f);
	return count;
}

static const char *skip_space(const char *s)
{
	while (isspace((unsigned char)*s))
		s++;
	return s;
}

/* Is the line "[section]"? */
static int is_section(const char *line, const char *section)
{
	const char *s = skip_space(line);
	size_t length = strlen(section);
	return s[0] == '[' && strncasecmp(s + 1, section, length) == 0 && s[1 + length] == ']';
}

/* If the line is "key=value", returns the value, else NULL. */
static const char *key_value(const char *line, const char *key)
{
	const char *s = skip_space(line);
	size_t length = strlen(key);
	if (strncasecmp(s, key, length) != 0)
		return NULL;
	s = skip_space(s + length);
	return *s == '=' ? skip_space(s + 1) : NULL;
}

/* Finds key in section: returns its line, or -1; *end is set to the line after the section (or -1 when missing). */
static int find_key(char lines[][LINE_SIZE], int count, const char *section, const char *key, int *end)
{
	int line, inside = 0, found = -1;
	*end = -1;
	for (line = 0; line < count; line++)
	{
		if (skip_space(lines[line])[0] == '[')
		{
			if (inside)
				break;
			inside = is_section(lines[line], section);
			continue;
		}
		if (inside)
		{
			*end = line + 1;
			if (found < 0 && key_value(lines[line], key) != NULL)
				found = line;
		}
	}
	if (inside && *end < 0)
		*end = line;
	return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue, char *buffer, int size, const char *file)
{
	static char lines[MAX_LINES][LINE_SIZE];
	int end, count = read_lines(file, lines);
	int line = find_key(lines, count, section, key, &end);
	const char *value = line >= 0 ? key_value(lines[line], key) : (defaultValue != NULL ? defaultValue : "");
	if (size <= 0)
		return 0;
	strncpy(buffer, value, size - 1);
	buffer[size - 1] = '\0';
	return (int)strlen(buffer);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	static char lines[MAX_LINES][LINE_SIZE];
	int end, i, count = read_lines(file, lines);
	int line = find_key(lines, count, section, key, &end);
	FILE *f;
	if (line < 0 && count + 2 > MAX_LINES)
		return 0;
	if (line < 0 && end < 0)
	{
		snprintf(lines[count++], LINE_SIZE, "[%s]", section);
		end = count;
	}
	if (line < 0)
	{
		memmove(lines[end + 1], lines[end], (size_t)(count - end) * LINE_SIZE);
		count++;
		line = end;
	}
	snprintf(lines[line], LINE_SIZE, "%s=%s", key, value);
	f = fopen(file, "w");
	if (f == NULL)
		return 0;
	for (i = 0; i < count; i++)
		fprintf(f, "%s\n", lines[i]);
	fclose(f);
	return 1;
}
