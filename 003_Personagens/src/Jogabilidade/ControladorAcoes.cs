using System;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public class ControladorAcoes
    {
        private readonly DepositoAcoes depositoAcoes;
        private readonly Entidade entidade;
        
        public ControladorAcoes(DepositoAcoes depositoAcoes, Entidade entidade)
        {
            this.depositoAcoes = depositoAcoes;
            this.entidade = entidade;
        }

        /// <summary>
        /// Retorna o ID do estado para o próximo frame e qual golpe foi executado.
        /// </summary>
        /// <returns>Um valor padrão caso nenhuma ação tenha sido executada neste frame.</returns>
        public ExecucaoAcao ExecucaoProximoEstado()
        {
            // With no current state there are no candidate actions, so the default (not executed)
            // value is returned.
            if (this.entidade.ControladorEstados.EstadoAtual == null)
            {
                return default(ExecucaoAcao);
            }

            // Percorrer ações possíveis do estado atual.
            foreach (var idAcao in this.entidade.ControladorEstados.EstadoAtual.IdsProximasAcoesPossiveis)
            {
                var acao = this.depositoAcoes.ObterAcao(idAcao);
                if (acao == null)
                {
                    // An id listed by a state but absent from the deposit is a configuration error
                    // and stops the frame.
                    throw new InvalidOperationException(String.Format("Ação não encontrada: {0}", idAcao));
                }

                // Ignorando o sentido dos golpes, completar sequência de teclas do golpe com botões atuais?
                if (this.entidade.ControladorSequencias.SequenciaEstaAcionada(acao.IdSequenciaPassos, acao.InverterDirecionalHorizontal))
                {
                    // Tem prioridade o primeiro estado que der certo.
                    var execucaoAcao = acao.ExecucaoAcaoNesteFrame();
                    if (execucaoAcao.FoiExecutada)
                    {
                        return execucaoAcao;
                    }
                }
            }

            return default(ExecucaoAcao);
        }
    }
}
