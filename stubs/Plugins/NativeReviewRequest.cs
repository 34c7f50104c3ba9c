// Stand-in for the iOS native review request plugin (NativeReviewRequest): a plain no-op.
public static class NativeReviewRequest {
	public static void RequestReview() {}
}
