/*
 * Owns one instance of each of ten screen types, keyed by their Id, and also registers each in
 * Servicos. The constructor only creates and registers them; Initialize then initializes every
 * screen, so a screen's own Initialize can already look up the other screens and the services
 * registered here. TrocarTela finalizes the current screen before switching, and Update and Draw
 * pass the frame to the current screen and then to the secondary one.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal
{
    public class GerenciadorTelas : Zalvovo.Ecs.System
    {
        readonly Dictionary<string, Tela> telas = new Dictionary<string, Tela>();

        public Tela TelaAtual { get; private set; }

        public Tela TelaSecundaria { get; private set; }

        public GerenciadorTelas(int processOrder) : base(processOrder)
        {
            //Cria e guarda as instâncias das telas
            TelaLuta telaLuta = new TelaLuta();
            TelaAviso telaAviso = new TelaAviso();
            TelaCreditos telaCreditos = new TelaCreditos();
            TelaZalvovo telaZalvovo = new TelaZalvovo();
            TelaZenneZa telaZenneZa = new TelaZenneZa();
            TelaTitulo telaTitulo = new TelaTitulo();
            TelaInstrucoes telaInstrucoes = new TelaInstrucoes();
            TelaSelecao telaSelecao = new TelaSelecao();
            TelaSelecaoAntiga telaSelecaoAntiga = new TelaSelecaoAntiga();
            TelaConfiguracao telaConfiguracao = new TelaConfiguracao();

            // Dictionary.Add throws if two screens report the same Id.
            telas.Add(telaLuta.Id, telaLuta);
            telas.Add(telaAviso.Id, telaAviso);
            telas.Add(telaCreditos.Id, telaCreditos);
            telas.Add(telaZalvovo.Id, telaZalvovo);
            telas.Add(telaZenneZa.Id, telaZenneZa);
            telas.Add(telaTitulo.Id, telaTitulo);
            telas.Add(telaInstrucoes.Id, telaInstrucoes);
            telas.Add(telaSelecao.Id, telaSelecao);
            telas.Add(telaSelecaoAntiga.Id, telaSelecaoAntiga);
            telas.Add(telaConfiguracao.Id, telaConfiguracao);

            //Guardar as telas nas instâncias de serviços
            Servicos.Set(telaLuta);
            // Registering by type lets other code, such as RenderizadorLoopsCombos fetching
            // TelaLuta, reach these same instances.
            Servicos.Set(telaAviso);
            Servicos.Set(telaCreditos);
            Servicos.Set(telaZalvovo);
            Servicos.Set(telaZenneZa);
            Servicos.Set(telaTitulo);
            Servicos.Set(telaInstrucoes);
            Servicos.Set(telaSelecao);
            Servicos.Set(telaSelecaoAntiga);
            Servicos.Set(telaConfiguracao);
        }

        /// <summary>
        /// idTela must be an Id registered in the constructor, or the dictionary indexer throws
        /// KeyNotFoundException; switching to the current screen's own Id finalizes and then
        /// restarts it.
        /// </summary>
        public void TrocarTela(string idTela)
        {
            if (TelaAtual != null)
            {
                TelaAtual.Finalizar();
            }

            TelaAtual = telas[idTela];
            TelaAtual.Reiniciar();
        }

        public override void Initialize()
        {
            foreach (Tela tela in telas.Values) {
                tela.Initialize();
            }
        }

        public override void Update(long currentFrame)
        {
            if (TelaAtual != null) {
                TelaAtual.Update(currentFrame);
            }

            // When set, the secondary screen is updated and drawn after the current one.
            if (TelaSecundaria != null) {
                TelaSecundaria.Update(currentFrame);
            }
        }

        public override void Draw(long currentFrame)
        {
            if (TelaAtual != null) {
                TelaAtual.Draw(currentFrame);
            }

            if (TelaSecundaria != null) {
                TelaSecundaria.Draw(currentFrame);
            }
        }
    }
}
