/*
 * OWIN startup entry point; it adds nothing to the pipeline.
 */
using Owin;

namespace JFApi {
    public class Startup {
        public void Configuration(IAppBuilder app) {
        }
    }
}
