/* Stand-in for Delta's DMT.dll (Modbus over a serial line) and the DVP PLC behind it, off Windows:
   only the calls HostMain makes. The PLC's coils M0..M1535 and 16-bit registers D0..D4095 are kept
   in one text file per port, $DMT_PLC_DIR/COM<n> (default: the working directory), a line such as
   "M2=1" or "D2000=1500" for each value that is not 0. The file is read before every request and
   written again after every write, so a value can be set or read by hand. A 32-bit value takes two
   registers, low word first. A request returns -1 when its port is not open or its file can't be read. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PORTS 256
#define M_BASE 0x0800
#define M_COUNT 1536
#define D_BASE 0x1000
#define D_COUNT 4096

static char *ports[PORTS];
static unsigned short coils[M_COUNT];
static unsigned short regs[D_COUNT];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int OpenModbusSerial(int conn_num, int baud_rate, int data_len, char parity, int stop_bits, int modbus_mode)
{
    const char *dir = getenv("DMT_PLC_DIR");
    char path[4096];
    FILE *f;
    if (conn_num < 0 || conn_num >= PORTS)
        return -1;
    snprintf(path, sizeof path, "%s/COM%d", dir && *dir ? dir : ".", conn_num);
    if (!(f = fopen(path, "a")))
        return -1;
    fclose(f);
    pthread_mutex_lock(&lock);
    free(ports[conn_num]);
    ports[conn_num] = strdup(path);
    pthread_mutex_unlock(&lock);
    return 1;
}

void CloseSerial(int conn_num)
{
    if (conn_num < 0 || conn_num >= PORTS)
        return;
    pthread_mutex_lock(&lock);
    free(ports[conn_num]);
    ports[conn_num] = NULL;
    pthread_mutex_unlock(&lock);
}

int DevToAddrW(const char *series, const char *device, int qty)
{
    char *end;
    long n;
    if (strcmp(series, "DVP") != 0)
        return -1;
    if ((device[0] != 'M' && device[0] != 'D') || device[1] < '0' || device[1] > '9')
        return -2;
    n = strtol(device + 1, &end, 10);
    if (*end)
        return -2;
    if (n + qty > (device[0] == 'M' ? M_COUNT : D_COUNT))
        return -3;
    return (device[0] == 'M' ? M_BASE : D_BASE) + (int)n;
}

static int load(const char *path)
{
    char line[64], name;
    int n;
    unsigned v;
    FILE *f = fopen(path, "r");
    if (!f)
        return -1;
    memset(coils, 0, sizeof coils);
    memset(regs, 0, sizeof regs);
    while (fgets(line, sizeof line, f))
    {
        if (sscanf(line, "%c%d=%u", &name, &n, &v) != 3 || n < 0)
            continue;
        if (name == 'M' && n < M_COUNT)
            coils[n] = v != 0;
        if (name == 'D' && n < D_COUNT)
            regs[n] = (unsigned short)v;
    }
    fclose(f);
    return 0;
}

static int save(const char *path)
{
    int n;
    FILE *f = fopen(path, "w");
    if (!f)
        return -1;
    for (n = 0; n < M_COUNT; n++)
        if (coils[n])
            fprintf(f, "M%d=1\n", n);
    for (n = 0; n < D_COUNT; n++)
        if (regs[n])
            fprintf(f, "D%d=%u\n", n, regs[n]);
    return fclose(f) == 0 ? 0 : -1;
}

/* qty values of 1 (a coil), 16 or 32 bits from dev_addr on: read into data_r, or written from data_w */
static int request(int comm_type, int conn_num, int dev_addr, int qty, int bits, unsigned *data_r, const unsigned *data_w)
{
    unsigned short *table = bits == 1 ? coils : regs;
    int words = bits == 32 ? 2 : 1;
    int n = dev_addr - (bits == 1 ? M_BASE : D_BASE);
    int i, rc = -1;
    pthread_mutex_lock(&lock);
    if (comm_type == 0 && conn_num >= 0 && conn_num < PORTS && ports[conn_num] && qty > 0 && n >= 0
        && n + qty * words <= (bits == 1 ? M_COUNT : D_COUNT) && load(ports[conn_num]) == 0)
    {
        for (i = 0; i < qty; i++)
        {
            unsigned short *w = table + n + i * words;
            if (!data_w)
                data_r[i] = w[0] | (words == 2 ? (unsigned)w[1] << 16 : 0);
            else if (bits == 1)
                w[0] = data_w[i] != 0;
            else
            {
                w[0] = (unsigned short)data_w[i];
                if (words == 2)
                    w[1] = (unsigned short)(data_w[i] >> 16);
            }
        }
        rc = data_w ? save(ports[conn_num]) : 0;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

int ReadCoilsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, unsigned *data_r, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 1, data_r, NULL);
}

int ReadInputsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, unsigned *data_r, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 1, data_r, NULL);
}

int ReadHoldRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, unsigned *data_r, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 16, data_r, NULL);
}

int ReadHoldRegs32W(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, unsigned *data_r, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 32, data_r, NULL);
}

int ReadInputRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, unsigned *data_r, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 16, data_r, NULL);
}

int WriteSingleCoilW(int comm_type, int conn_num, int slave_addr, int dev_addr, unsigned data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, 1, 1, NULL, &data_w);
}

int WriteSingleRegW(int comm_type, int conn_num, int slave_addr, int dev_addr, unsigned data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, 1, 16, NULL, &data_w);
}

int WriteSingleReg32W(int comm_type, int conn_num, int slave_addr, int dev_addr, unsigned data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, 1, 32, NULL, &data_w);
}

int WriteMultiCoilsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, const unsigned *data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 1, NULL, data_w);
}

int WriteMultiRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, const unsigned *data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 16, NULL, data_w);
}

int WriteMultiRegs32W(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, const unsigned *data_w, char *req, char *res)
{
    return request(comm_type, conn_num, dev_addr, qty, 32, NULL, data_w);
}
