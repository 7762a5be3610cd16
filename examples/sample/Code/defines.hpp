#define VERSION "{* VERSION *}"
