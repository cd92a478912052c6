/*
 * Holds a list of cInterceptor candidates together with the best ratio and the index of the best
 * entry.
 */
using System.Collections.Generic;

public class cInterceptors {
	public float bestRatio;
	public int bestIndex;
	public List<cInterceptor> interceptors;

	public cInterceptors(float bestRatio, int bestIndex, List<cInterceptor> interceptors) {
		this.bestRatio = bestRatio;
		this.bestIndex = bestIndex;
		this.interceptors = interceptors;
	}
}
