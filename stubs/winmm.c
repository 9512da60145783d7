/*
 * winmm.dll の代わり（スタブ）：このマシンには winmm.dll もサウンドデバイスもないため、
 * PTUtil が呼ぶ PlaySound / waveOutSetVolume / waveOutGetVolume だけを持つ小さな代用品。
 * 音は鳴らさず、頼まれたことを標準エラーに書き出す。ビルドで libwinmm.so として exe の横に置かれ、
 * Mono が DllImport("winmm.dll") で読み込む。
 */
#include <stdio.h>

#define SND_ASYNC 0x0001
#define SND_LOOP  0x0008

static unsigned int sVolume = 0xFFFFFFFF;

int PlaySound(const char *pszSound, void *hmod, unsigned int fdwSound)
{
	if (pszSound == NULL) fprintf(stderr, "winmm: PlaySound stop\n");
	else fprintf(stderr, "winmm: PlaySound \"%s\" flags=0x%05x%s%s\n", pszSound, fdwSound,
		(fdwSound & SND_ASYNC) ? " async" : "", (fdwSound & SND_LOOP) ? " loop" : "");
	return 1;
}

int waveOutSetVolume(int uDeviceID, int dwVolume)
{
	sVolume = (unsigned int)dwVolume;
	fprintf(stderr, "winmm: waveOutSetVolume 0x%08x\n", sVolume);
	return 0;
}

int waveOutGetVolume(void *device, unsigned int *volume)
{
	*volume = sVolume;
	fprintf(stderr, "winmm: waveOutGetVolume 0x%08x\n", sVolume);
	return 0;
}
