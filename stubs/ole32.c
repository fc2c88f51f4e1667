/* A stand-in for ole32's CoRegisterMessageFilter, for Mono on Linux where there is no COM: the
   toolbox installer's stand-in automation object runs in its own process and rejects no call, so
   no message filter is needed. It keeps none, hands back none as the old one, and succeeds. */
int CoRegisterMessageFilter(void *newFilter, void **oldFilter)
{
	if (oldFilter)
		*oldFilter = 0;
	return 0;
}
